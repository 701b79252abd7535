/*
 * Tests for the product model classes: office information written to a text file and read back,
 * the JSON export of user data, the insertion offset worked out from a geometry settings file, and
 * the thumbnails and open command of the media view model. StdPath is static, so every office test
 * calls UseTemporaryFolder first to get a file of its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using GalmeDex.Produktkatalog.Geometry;
using GalmeDex.Produktkatalog.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Security.Tests
{
    public class BuroInformationTests
    {
        private static string UseTemporaryFolder()
        {
            // A new folder per call keeps tests from reading each other's file; the trailing
            // separator is needed because the tests join folder and file name by plain
            // concatenation.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            // StdPath is static, so this redirects every BuroInformationModel in the process.
            BuroInformationModel.StdPath = folder;
            return folder;
        }

        [Fact]
        public async Task WrittenOfficeInformationReadsBack()
        {
            UseTemporaryFolder();
            var written = new BuroInformationModel { OfficeName = "Büro Nord", OfficeAdress = "Hafenstraße 1", TelephoneNumber = "040 123", Email = "info@example.org", LinkToLogo = "logo.png" };
            Assert.True(await written.WriteBuroInfoToFile());

            var read = new BuroInformationModel();
            Assert.True(await read.ReadBuroInformationFromFile());
            Assert.Equal(new[] { "Büro Nord", "Hafenstraße 1", "040 123", "info@example.org", "logo.png" },
                new[] { read.OfficeName, read.OfficeAdress, read.TelephoneNumber, read.Email, read.LinkToLogo });
        }

        [Fact]
        public async Task AnEmptyFileReadsFalseAndABlankLineKeepsThePlaces()
        {
            string folder = UseTemporaryFolder();
            File.WriteAllText(folder + "yen.nem", "");
            // An empty file makes the read return false.
            Assert.False(await new BuroInformationModel().ReadBuroInformationFromFile());

            // The file holds one field per line: the blank second line leaves the address null,
            // while the telephone number still comes from the third line.
            File.WriteAllText(folder + "yen.nem", "Büro Nord\n\n040 123\n");
            var read = new BuroInformationModel();
            Assert.True(await read.ReadBuroInformationFromFile());
            Assert.Null(read.OfficeAdress);
            Assert.Equal("040 123", read.TelephoneNumber);
        }
    }

    public class UserDataTests
    {
        [Fact]
        public void ProductsAreExportedAndThePluginVersionStamped()
        {
            var model = new UserDataModel();
            var product = new ProductData { Manufacturer = "A", ArticleNumber = "12", ProductName = "Bolt", Quantity = 1 };
            model.ProductsDict[product.DictionaryKey()] = product;

            JObject json = JObject.Parse(model.SerializeObject("1.2.3"));

            // The dictionary is exported as a Products array, and the dictionary itself is not
            // written.
            Assert.Equal("12", (string)json["Products"][0]["ArticleNumber"]);
            Assert.Null(json["ProductsDict"]);
            // The version passed to SerializeObject ends up under Environment.PluginVersion.
            Assert.Equal("1.2.3", (string)json["Environment"]["PluginVersion"]);
        }

        [Fact]
        public void IncrementQuantityOnlyRaises()
        {
            var product = new ProductData { Quantity = 1 };
            product.IncrementQuantity(2);
            product.IncrementQuantity(0);
            // Zero and negative amounts leave the quantity unchanged, so only the 2 counts and 1 +
            // 2 gives 3.
            product.IncrementQuantity(-5);
            Assert.Equal(3, product.Quantity);
        }
    }

    public class InsertionTests
    {
        /// <summary>
        /// The box runs from (1,2,3) to (3,6,11), so its extents are 2 in X, 4 in Y and 8 in Z.
        /// </summary>
        private const string Box = "\"BoundingBox\":{\"Min\":{\"X\":1,\"Y\":2,\"Z\":3},\"Max\":{\"X\":3,\"Y\":6,\"Z\":11}}";

        /// <summary>
        /// For [2,5], front point 5 gives level (5-1)/3 = 1, so 0.5, and place (5-1)%3 = 1, so 0.5;
        /// x = -(1+2·0.5) = -2 and z = -(3+8·0.5) = -7. The side point at place 2 gives 1.0, so y =
        /// -(2+4) = -6. For [0,3], point 3 gives x = -3 and z = -3, and place 0 gives y = -2.
        /// </summary>
        [Theory]
        [InlineData("[2,5]", -2, -6, -7)]
        [InlineData("[0,3]", -3, -2, -3)]
        public void TheChosenAnchorOfTheBoxLandsOnTheInsertionPoint(string defaults, double x, double y, double z)
        {
            var product = new ProductModel();
            product.Geometry = JsonConvert.DeserializeObject<GeometryModel>(
                "{\"GeometrySettings\":{\"Insertion\":{\"AvaliblePoints\":[[1,2,3],[4,5,6],[7,8,9]],\"Default\":" + defaults + "," + Box + "}}}");
            // The offset read below depends on the options set here from the parsed insertion
            // block.
            product.InsertionModel.SetModelOptions(product.Geometry.GeometrySettings.Insertion);

            var offset = product.InsertionOffset;

            Assert.Equal(new[] { x, y, z }, new[] { offset.X, offset.Y, offset.Z });
        }

        [Fact]
        public void NullSettingsOrOtherThanThreeGroupsKeepTheEmptyOptions()
        {
            var model = new InsertionModel();
            model.SetModelOptions(null);
            // Null settings leave the front point at 0.
            Assert.Equal(0, model.ObjectInsertionOptions.FrontDropPointInt);

            // Two groups instead of three also leave the options empty.
            model.SetModelOptions(new InsertionSettings { AvaliblePoints = new List<List<int>> { new List<int> { 1 }, new List<int> { 4 } }, Default = new List<int> { 0, 1 } });
            Assert.Equal(0, model.ObjectInsertionOptions.FrontDropPointInt);
        }
    }

    public class MediaTests
    {
        [Fact]
        public void ThumbnailsComeOnlyFromYoutubeAddresses()
        {
            // The watch?v= form and the short youtu.be form both give the img.youtube.com
            // thumbnail for their id; other hosts give null.
            Assert.Equal("https://img.youtube.com/vi/abc/hqdefault.jpg", new VideoItem { YoutubeUrl = "https://www.youtube.com/watch?v=abc" }.ThumbnailUrl);
            Assert.Equal("https://img.youtube.com/vi/xyz/hqdefault.jpg", new VideoItem { YoutubeUrl = "https://youtu.be/xyz" }.ThumbnailUrl);
            Assert.Null(new VideoItem { YoutubeUrl = "https://vimeo.com/123" }.ThumbnailUrl);
        }

        [Fact]
        public void TheOpenCommandIgnoresNull()
        {
            var media = new MediaViewModel();
            // The list still holds two videos afterwards, so neither call changes it.
            media.OpenVideoCommand.Execute(null);
            media.OpenVideoCommand.Execute(new VideoItem());
            Assert.Equal(2, media.Videos.Count);
        }
    }
}
