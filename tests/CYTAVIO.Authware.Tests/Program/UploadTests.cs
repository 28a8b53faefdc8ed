using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using CYTAVIO.Authware.Controller;
using Xunit;

namespace CYTAVIO.Authware.Tests
{
    /// <summary>
    /// 发布课程：ControllerUpload 与真实的 FrmUpload（在 Xvfb 下），从发布的数据库的新副本开始。
    /// </summary>
    [Collection("database")]
    public class UploadTests
    {
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        public UploadTests()
        {
            Directory.CreateDirectory(Path.Combine(Bin, "db"));
            File.Copy(Path.Combine(Bin, "shipped", "database.db"), Path.Combine(Bin, "db", "database.db"), true);
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).First();
        }

        [Fact]
        public void Step1_RefusesEmptyNameNoCategoryAndPaidWithoutPrice_ThenGoesToStep2()
        {
            ControllerUpload controller = new ControllerUpload(new FrmUpload());
            FrmUpload form = controller.Form;
            form.UploadStep = UploadStep.Step1;
            UploadStep afterChecks = UploadStep.Step1;
            using (Dialogs dialogs = new Dialogs(f =>
            {
                if (!(f is FrmUpload))
                {
                    f.Close();
                    return;
                }
                // 在消息循环里点击，每次弹出的提示才能由 Dialogs 的计时器关闭。
                f.BeginInvoke(new MethodInvoker(() =>
                {
                    Dialogs.Click(f, "PBNext");
                    Find<TextBox>(f, "tbName").Text = "英语入门";
                    Dialogs.Click(f, "PBNext");
                    Find<ComboBox>(f, "cbRootClass").SelectedIndex = 1;   // 外语
                    Dialogs.Click(f, "PBNext");
                    Find<ComboBox>(f, "cbChildClass").SelectedIndex = 0;  // 英语
                    Find<RadioButton>(f, "rbFee").Checked = true;
                    Dialogs.Click(f, "PBNext");
                    Find<TextBox>(f, "tbPrice").Text = "9.5";
                    Dialogs.Click(f, "PBNext");
                    afterChecks = form.UploadStep;
                    f.Close();
                }));
            }))
            {
                form.ShowDialog();
                string[] alerts = { "请输入课程名称", "请选择课程分类", "请选择课程分类", "请输入课程价格" };
                Assert.Equal(alerts.Length + 1, dialogs.Seen.Count);
                for (int i = 0; i < alerts.Length; i++)
                    Assert.Matches("^FrmAlert: .*" + alerts[i], dialogs.Seen[i + 1]);
            }
            Assert.Equal(UploadStep.Step2, afterChecks);
            Assert.Equal("英语入门", controller.Model.Name);
            Assert.Equal(201, controller.Model.ClassID);
            Assert.Equal(9.5m, controller.Model.Price);
            Assert.False(controller.Model.IsFee);
            form.Dispose();
        }
    }
}
