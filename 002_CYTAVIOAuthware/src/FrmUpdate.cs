/*
 * An update dialog driven by a ControllerUpdate, which must be assigned to Controller before Load.
 * On Load the label text and the update button's visibility are bound to the model's NotifyInfo
 * and IsNeedUpdate. Clicking update shows the progress bar and passes it to UpdateForThis.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYTAVIO.Authware.Controller;

namespace CYTAVIO.Authware
{
    public partial class FrmUpdate : FormBase
    {
        public FrmUpdate()
        {
            InitializeComponent();            
            Paint += new PaintEventHandler(PaintBorder);
            PBClose.Click += (o, e) => Close();
            this.Load += (o, e) =>
            {
                this.lblNotifyInfo.DataBindings.Add("Text", this.Controller.Model, "NotifyInfo");
                this.PBUpdate.DataBindings.Add("Visible", this.Controller.Model, "IsNeedUpdate");
            };
            this.PBUpdate.Click += (o, e) =>
            {
                if (this.Controller.Model.IsNeedUpdate)
                {
                    this.progressBar1.Visible = true;
                    this.Controller.UpdateForThis(this.progressBar1);
                }
            };
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            // Every close, including PBClose, asks for confirmation and goes ahead only on OK.
            if (FrmConfirm.Show("真的要关闭吗？") != DialogResult.OK)
                e.Cancel = true;
        }

        public ControllerUpdate Controller
        {
            get;
            set;
        }
    }
}
