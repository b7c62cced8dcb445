/*
 * Builds one image database in a fresh temp folder and checks where FindImage looks for each kind
 * of object. ImageDatabase is an xUnit class fixture, created once and shared by every test in
 * ImageTests, so the tests only read from it. Expected paths are built from the fixture's folder.
 * Each test traces one step of the fallback: own picture, ancestor group's picture, database
 * picture, or none.
 */
using System;
using System.Drawing;
using Autodesk.ADT.AecDtlDbLib.Components.DBAccess;
using Autodesk.ADT.AecDtlDbUI.Components;
using Autodesk.ADT.AecDtlDbUI.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace AecADTUILib.Tests
{
    /// <summary>
    /// A database made from the shipped schema, with its images folder under path key K1, a
    /// database-wide picture beside the file, and groups 1 (root, own picture), 2 (child of 1, its
    /// picture missing on disk) and 3 (no picture, no path key).
    /// </summary>
    public class ImageDatabase
    {
        public readonly string Folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());
        public readonly ComponentDbManager Db;

        public ImageDatabase()
        {
            string szImages = System.IO.Path.Combine(Folder, "Doors", "Images");
            System.IO.Directory.CreateDirectory(szImages);
            foreach (string szName in new string[] { "root.png", "comp.png", "row.png" })
            {
                new Bitmap(32, 32).Save(System.IO.Path.Combine(szImages, szName));
            }
            new Bitmap(4, 4).Save(System.IO.Path.Combine(Folder, "logo.png"));

            string szDb = System.IO.Path.Combine(Folder, "details.db");
            // The connection opens with FailIfMissing, so the file must exist before
            // ComponentDbManager opens it; the last test relies on the same rule.
            System.IO.File.Create(szDb).Dispose();
            Db = new ComponentDbManager(szDb);
            // QueryRow only runs statements here; it returns null when there is no result row, and
            // that result is ignored.
            Db.QueryRow(System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AecDtlDbLib", "AecDtlDb.sql")));
            Db.QueryRow("INSERT INTO Fingerprint VALUES (1, @p0)", "logo.png");
            Db.QueryRow("INSERT INTO PathKeys VALUES (@p0, @p1)", "K1", "Doors");
            // Parent 0 marks a root, since FindGroupOrAncestor stops at a ParentGroupId of 0 or
            // less. Group 2 has no path key, so it takes group 1's key K1, which is stored as
            // Doors.
            Db.QueryRow("INSERT INTO ComponentGroups VALUES (1, 0, @p0, @p1), (2, 1, @p2, NULL), (3, 0, NULL, NULL)", "root.png", "K1", "missing.png");
            // Components 10 and 11 sit under group 2. Component 12 names group 99, which has no
            // row, so GetGroup gives null for its parent.
            Db.QueryRow("INSERT INTO Components VALUES (10, 2, @p0, @p1), (11, 2, NULL, @p1), (12, 99, @p0, @p1)", "comp.png", "ExampleComponent");
            // The table name ExampleComponent matches the components' TableName; row 2 has no
            // picture.
            Db.QueryRow("INSERT INTO ExampleComponent VALUES (1, @p0), (2, NULL)", "row.png");
        }

        public string Image(string szName)
        {
            return System.IO.Path.Combine(Folder, "Doors", "Images", szName);
        }
    }

    public class ImageTests : IClassFixture<ImageDatabase>
    {
        private readonly ImageDatabase m_oData;
        private readonly IDetailObjectImagePath m_oImages = AecDtlUiFormImageUtil.Instance();

        public ImageTests(ImageDatabase oData)
        {
            m_oData = oData;
        }

        [Fact]
        public void GroupImageIsItsOwnPicture()
        {
            Assert.Equal(m_oData.Image("root.png"), m_oImages.FindImage(m_oData.Db, m_oData.Db.GetGroup(1)));
        }

        [Fact]
        public void GroupWithPictureMissingOnDiskTakesItsAncestorsPicture()
        {
            // missing.png has no file in the images folder, so the lookup is expected to move on
            // to group 1's root.png.
            Assert.Equal(m_oData.Image("root.png"), m_oImages.FindImage(m_oData.Db, m_oData.Db.GetGroup(2)));
        }

        [Fact]
        public void GroupWithoutPictureInItsChainTakesTheDatabasePictureBesideTheFile()
        {
            // logo.png is the Fingerprint picture, found beside the database file rather than in
            // an images folder.
            Assert.Equal(System.IO.Path.Combine(m_oData.Folder, "logo.png"), m_oImages.FindImage(m_oData.Db, m_oData.Db.GetGroup(3)));
        }

        [Fact]
        public void ComponentImageIsItsOwnPictureInTheFolderOfItsParentGroupsAncestorsPathKey()
        {
            Assert.Equal(m_oData.Image("comp.png"), m_oImages.FindImage(m_oData.Db, m_oData.Db.GetComponent(10)));
        }

        [Fact]
        public void ComponentWithoutPictureTakesItsParentGroupsChainAndWithoutParentHasNone()
        {
            Assert.Equal(m_oData.Image("root.png"), m_oImages.FindImage(m_oData.Db, m_oData.Db.GetComponent(11)));
            Assert.Null(m_oImages.FindImage(m_oData.Db, m_oData.Db.GetComponent(12)));
        }

        [Fact]
        public void RowImageIsAThumbnailOfTheRowsPicture()
        {
            bool bThumbNail = false;
            // Row 1 of ExampleComponent names row.png; GetImagePath writes
            // ExampleComponent_1_16x8.png in the temp folder.
            string szPath = m_oImages.FindImage(m_oData.Db, 10, 1, 16, 8, ref bThumbNail);
            Assert.True(bThumbNail);
            using (Image oImage = Image.FromFile(szPath))
            {
                Assert.Equal(new Size(16, 8), oImage.Size);
            }
        }

        [Fact]
        public void RowWithoutPictureTakesTheComponentsImageAndUnknownComponentHasNone()
        {
            bool bThumbNail = true;
            Assert.Equal(m_oData.Image("comp.png"), m_oImages.FindImage(m_oData.Db, 10, 2, 16, 8, ref bThumbNail));
            // The flag started true, so false here shows that FindImage clears it when it returns
            // the component's image.
            Assert.False(bThumbNail);
            Assert.Null(m_oImages.FindImage(m_oData.Db, 999, 1, 16, 8, ref bThumbNail));
        }

        [Fact]
        public void DatabaseFileThatDoesNotExistFailsToOpen()
        {
            Assert.Throws<SqliteException>(() => new ComponentDbManager(System.IO.Path.Combine(m_oData.Folder, "none.db")));
        }
    }
}
