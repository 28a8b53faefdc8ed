/*
 * Each test calls one BusinessRule class in its own order (insert, read back, change state,
 * delete) and checks the returned flags and the rows read back. Video and Ware build the sample
 * rows, and a ware's file list always points at videos made by Video. UploadWare and LocalVideo
 * meet in two places: a video that belongs to a ware is left out of
 * LocalVideo.GetVideoList(wareID), and deleting the ware brings it back into that list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CYTAVIO.Authware.BusinessRule;
using Xunit;

namespace CYTAVIO.Authware.Tests
{
    /// <summary>
    /// 本地视频库：每个测试从发布的数据库(db\database.db)的新副本开始，经 BusinessRule 调用。
    /// 共用数据库文件的测试都放在 "database" 集合里，不并行执行。
    /// </summary>
    [Collection("database")]
    public class DataTests
    {
        /// <summary>
        /// The folder sits next to the test assembly; the CheckDb test deletes it, so the
        /// constructor must be able to rebuild it.
        /// </summary>
        static readonly string DbFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db");

        /// <summary>
        /// xUnit makes a new instance for every test, so this constructor runs before each one and
        /// every test sees unchanged shipped data.
        /// </summary>
        public DataTests()
        {
            // Recreates the folder after the CheckDb test has removed it; this does nothing if the
            // folder is already there.
            Directory.CreateDirectory(DbFolder);
            // The overwrite flag is true, so rows written by an earlier test are replaced by the
            // shipped file.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "shipped", "database.db"),
                Path.Combine(DbFolder, "database.db"), true);
        }

        /// <summary>
        /// Derives the paths from the name: "v1" gives VideoPath "/v/v1.flv", FileName "v1.flv" and
        /// SourceFile "/s/v1.avi". The size 5000000000 is above int.MaxValue (2147483647), so
        /// reading it back checks that the size comes back as a long.
        /// </summary>
        static DataModel.LocalVideo Video(string name, DateTime addTime)
        {
            return new DataModel.LocalVideo
            {
                VideoID = Guid.NewGuid(), VideoName = name, VideoPath = "/v/" + name + ".flv", FileName = name + ".flv",
                SourceFile = "/s/" + name + ".avi", FileSize = 5000000000L, TimeLength = 90,
                CheckSum = new byte[] { 1, 2, 3 }, VideoType = "I", AddTime = addTime
            };
        }

        /// <summary>
        /// Adds one detail per video with RemoteFileName "r" + FileName, for example "rv2.flv";
        /// sort 201 and price 9.5 are checked again after a read-back.
        /// </summary>
        static DataModel.UploadWare Ware(Guid wareID, string name, params DataModel.LocalVideo[] videos)
        {
            return new DataModel.UploadWare
            {
                WareID = wareID, WareName = name, WarePrice = 9.5m, WareSortID = 201, WareIntroText = "简介",
                RemoteWareID = 0, UserName = "teacher",
                FileList = videos.Select(v => new DataModel.UploadWare.UploadWareDetail
                    { VideoID = v.VideoID, RemoteFileName = "r" + v.FileName, IsDownLoading = 1, IsWatchOnline = 0 }).ToList()
            };
        }

        [Fact]
        public void CheckDb_TrueWithShippedDatabase_FalseWithoutDbFolder()
        {
            // True only because the constructor has just copied the database into db.
            Assert.True(CheckDb.CheckDbExist());
            Directory.Delete(DbFolder, true);
            // After the recursive delete there is no database file, so the check must report
            // false.
            Assert.False(CheckDb.CheckDbExist());
        }

        [Fact]
        public void LocalVideo_InsertListNewestFirstListNotInWareDelete()
        {
            LocalVideo bll = new LocalVideo();
            // The add times are one day apart, which fixes the expected newest-first order.
            DataModel.LocalVideo older = Video("第一课", new DateTime(2012, 5, 1, 8, 0, 0));
            DataModel.LocalVideo newer = Video("第二课", new DateTime(2012, 5, 2, 8, 0, 0));
            Assert.True(bll.InsertVideoItem(older));
            Assert.True(bll.InsertVideoItem(newer));

            List<DataModel.LocalVideo> list = bll.GetVideoList();
            // GetVideoList returns the rows by add time, newest first.
            Assert.Equal(new[] { newer.VideoID, older.VideoID }, list.Select(v => v.VideoID));
            DataModel.LocalVideo read = list[1];
            // Compares the fields as one array, so a failure prints every mismatched value
            // together.
            Assert.Equal(new object[] { "第一课", "/v/第一课.flv", "第一课.flv", "/s/第一课.avi", 5000000000L, 90, "I", older.AddTime },
                new object[] { read.VideoName, read.VideoPath, read.FileName, read.SourceFile, read.FileSize, read.TimeLength, read.VideoType, read.AddTime });
            // The checksum is a byte array, so it is compared on its own by content.
            Assert.Equal(older.CheckSum, read.CheckSum);

            Guid wareID = Guid.NewGuid();
            new UploadWare().InsertUploadWareItem(Ware(wareID, "课程", older));
            // Only the older video is in the ware, so the list for that ware leaves it out and
            // keeps the newer one.
            Assert.Equal(new[] { newer.VideoID }, bll.GetVideoList(wareID).Select(v => v.VideoID));

            Assert.True(bll.DeleteVideoItem(newer.VideoID));
            Assert.Equal(new[] { older.VideoID }, bll.GetVideoList().Select(v => v.VideoID));
        }

        [Fact]
        public void VideoConvert_TaskGoesFromNewThroughConvertingToFinished()
        {
            VideoConvert bll = new VideoConvert();
            // AddTask returns the new task's ID, and the task starts in state "N".
            Guid id = bll.AddTask("/s/a.avi", "/t/a");
            DataModel.VideoConvertTask task = bll.GetTask(id);
            Assert.Equal(new[] { "/s/a.avi", "/t/a", "N" }, new[] { task.SourceFile, task.TargetPath, task.State });
            Assert.Equal(new[] { id }, bll.GetTaskList().Select(t => t.TaskID));

            // StartTask moves the task to "P". That state is counted by GetConvertingCount and
            // still counts as unfinished.
            Assert.True(bll.StartTask(id));
            Assert.Equal("P", bll.GetTask(id).State);
            Assert.Equal(1, bll.GetConvertingCount());
            Assert.Equal(new[] { id }, bll.GetUnFinishedTask().Select(t => t.TaskID));

            // EndTask moves the task to "Y", which is neither converting nor unfinished.
            Assert.True(bll.EndTask(id));
            Assert.Equal("Y", bll.GetTask(id).State);
            Assert.Equal(0, bll.GetConvertingCount());
            Assert.Empty(bll.GetUnFinishedTask());

            Assert.True(bll.DeleteTask(id));
            // GetTask returns null for an ID that is no longer stored.
            Assert.Null(bll.GetTask(id));
            Assert.Empty(bll.GetTaskList());
        }

        [Fact]
        public void VideoSort_ChildrenOfParentAndNames()
        {
            VideoSort bll = new VideoSort();
            // Parent 0 selects the root sorts; the shipped data must hold at least three of them.
            List<DataModel.VideoSort> roots = bll.GetVideoSortList(0);
            Assert.True(roots.Count >= 3);
            foreach (DataModel.VideoSort root in roots)
            {
                // Every root must have at least one child, and each child must carry the root's ID
                // as SortPID.
                List<DataModel.VideoSort> children = bll.GetVideoSortList(root.SortID);
                Assert.NotEmpty(children);
                Assert.All(children, c => Assert.Equal(root.SortID, c.SortPID));
                Assert.Equal(root.SortName, bll.GetSortName(root.SortID));
            }
            Assert.Equal("英语", bll.GetSortName(201));
            // An unknown sort ID gives an empty string, not null.
            Assert.Equal(string.Empty, bll.GetSortName(-1));
        }

        [Fact]
        public void UploadWare_InsertReplaceListFinishDelete()
        {
            LocalVideo videos = new LocalVideo();
            DataModel.LocalVideo v1 = Video("v1", DateTime.Now), v2 = Video("v2", DateTime.Now);
            videos.InsertVideoItem(v1);
            videos.InsertVideoItem(v2);
            UploadWare bll = new UploadWare();
            Guid wareID = Guid.NewGuid();
            Assert.True(bll.InsertUploadWareItem(Ware(wareID, "旧名", v1, v2)));
            // Both videos were inserted into the ware, so the single ware counts 2.
            Assert.Equal(2, bll.GetUploadList().Single().VideoCount);

            // 再次插入同一课件：课件和它未完成的视频被替换
            Assert.True(bll.InsertUploadWareItem(Ware(wareID, "英语入门", v2)));
            DataModel.UploadWare ware = bll.GetUploadList().Single();
            // WareSortName is looked up from sort 201. UploadStatus and RemoteWareID start at 0,
            // and VideoCount is a long (1L).
            Assert.Equal(new object[] { "英语入门", 9.5m, 201, "英语", "简介", 0, 0, "teacher", 1L },
                new object[] { ware.WareName, ware.WarePrice, ware.WareSortID, ware.WareSortName, ware.WareIntroText,
                    ware.UploadStatus, ware.RemoteWareID, ware.UserName, ware.VideoCount });
            DataModel.UploadWare.UploadWareDetail file = ware.FileList.Single();
            // Name and size come from the local video row; UploadStep starts at 0, and the flags
            // are the ones Ware set.
            Assert.Equal(new object[] { v2.VideoID, "v2", 5000000000L, 0, "rv2.flv", 1, 0 },
                new object[] { file.VideoID, file.VideoName, file.FileSize, file.UploadStep, file.RemoteFileName, file.IsDownLoading, file.IsWatchOnline });

            // 上传完成：状态 1，视频步骤 7，已完成的视频不再出现在 FileList 中，再次插入时保留
            Assert.True(bll.OverWare(wareID, 42));
            ware = bll.GetUploadList().Single();
            // OverWare stores 42 as the remote ID and sets the status to 1.
            Assert.Equal(new object[] { 1, 42, 1L }, new object[] { ware.UploadStatus, ware.RemoteWareID, ware.VideoCount });
            Assert.Empty(ware.FileList);
            Assert.True(bll.InsertUploadWareItem(Ware(wareID, "英语入门", v1)));
            ware = bll.GetUploadList().Single();
            // v2 was finished and is kept on reinsert, and v1 is added, so the count becomes 2L
            // while FileList holds only the unfinished v1.
            Assert.Equal(2L, ware.VideoCount);
            Assert.Equal(new[] { v1.VideoID }, ware.FileList.Select(f => f.VideoID));

            Assert.True(bll.DeleteUploadWareItem(wareID));
            Assert.Empty(bll.GetUploadList());
            // Deleting the ware removes it from the upload list but keeps both local videos, which
            // now show up again for that ware ID.
            Assert.Equal(2, videos.GetVideoList(wareID).Count);
        }
    }
}
