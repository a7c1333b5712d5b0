/*
 * Drives a displayed Form1 through its internal members to check the palette, decoding, painting
 * and saving. Each test writes a built ROM image to its own temporary file, opens it with OpenRom,
 * and compares decoded tiles, drawn pixels or file bytes with values worked out by hand. Images
 * are compared by their top-left pixel against the named resource.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using NUnit.Framework;

namespace zeldaIIoverworldtileeditor.Tests {
    [TestFixture]
    public class Form1Tests {
        static readonly int[] offsets = { 0x506C, 0x665C, 0x9056, 0xA65C };
        static readonly string[] terrainNames = {
            "town", "hole", "palace", "bridge", "desert", "grass", "forest", "swamp",
            "graveyard", "road", "lavapath", "mountain", "water", "water-walkable", "boulder", "spider" };
        readonly ResourceManager resources = new ResourceManager("zeldaIIoverworldtileeditor.Properties.Resources", typeof(Form1).Assembly);
        string path;
        Form1 form;

        [SetUp]
        public void SetUp() {
            path = Path.GetTempFileName();
            form = new Form1();
            form.Show();
        }

        [TearDown]
        public void TearDown() {
            form.Dispose();
            File.Delete(path);
        }

        // A ROM-shaped file: the iNES mark, and each map as 300 runs of 16 water tiles.
        static byte[] Rom() {
            byte[] rom = new byte[262160];
            new byte[] { (byte)'N', (byte)'E', (byte)'S', 0x1A }.CopyTo(rom, 0);
            foreach (int offset in offsets) {
                for (int i = 0; i < 300; i++) {
                    // 0xFC is one run of 16 tiles of terrain 0xC, so 300 of them fill exactly 4800
                    // tiles, four runs per row, and each map's room is 300 bytes.
                    rom[offset + i] = 0xFC;
                }
            }
            return rom;
        }

        int Pixel(string name) {
            return ((Bitmap)resources.GetObject(name)).GetPixel(0, 0).ToArgb();
        }

        // Picks a terrain on the palette and drags over the given tiles of a map.
        void Paint(int terrain, int map, int first, int last) {
            ((Button)form.palettePanel.Controls[terrain]).PerformClick();
            form.mapComboBox.SelectedIndex = map;
            for (int n = first; n <= last; n++) {
                // Points at the centre of tile n: tile 65 is column 1, row 1, so x = 24 and y =
                // 24.
                form.mapPictureBox_MouseDown(null, new MouseEventArgs(MouseButtons.Left, 1, n % 64 * 16 + 8, n / 64 * 16 + 8, 0));
            }
        }

        [Test]
        public void PaletteShowsTheSixteenTerrainsWithTheirPictures() {
            Assert.AreEqual(16, form.palettePanel.Controls.Count);
            for (int i = 0; i < 16; i++) {
                Bitmap image = (Bitmap)((Button)form.palettePanel.Controls[i]).Image;
                Assert.AreEqual(new Size(32, 32), image.Size, terrainNames[i]);
                Assert.AreEqual(Pixel(terrainNames[i]), image.GetPixel(0, 0).ToArgb(), terrainNames[i]);
            }
        }

        [Test]
        public void OpenReadsAndDrawsTheFourMaps() {
            byte[] rom = Rom();
            for (int m = 0; m < 4; m++) {
                // Map m's first and fourth runs become 16 tiles of terrain m and 16 of terrain 4 +
                // m, so tiles 0–15 and 48–63 change while 16–47 and 64 onward stay 0xC.
                rom[offsets[m]] = (byte)(0xF0 | m);
                rom[offsets[m] + 3] = (byte)(0xF4 + m);
            }
            File.WriteAllBytes(path, rom);
            Assert.IsNull(form.OpenRom(path));
            for (int m = 0; m < 4; m++) {
                byte[] tiles = form.maps[m];
                Assert.AreEqual(new int[] { m, m, 0xC, 4 + m, 4 + m, 0xC, 0xC },
                    new int[] { tiles[0], tiles[15], tiles[16], tiles[48], tiles[63], tiles[64], tiles[4799] });
                form.mapComboBox.SelectedIndex = m;
                Assert.AreEqual(Pixel(terrainNames[m] + "16"), ((Bitmap)form.mapPictureBox.Image).GetPixel(8, 8).ToArgb());
            }
        }

        [Test]
        public void OpenRefusesAFileWithoutTheMarkOrTooShort() {
            byte[] rom = Rom();
            rom[3] = 0;
            File.WriteAllBytes(path, rom);
            // The form is fresh, so map 0 still being null shows that a rejected file leaves
            // nothing loaded.
            Assert.IsNotNull(form.OpenRom(path));
            Assert.IsNull(form.maps[0]);

            File.WriteAllBytes(path, Rom());
            Assert.IsNull(form.OpenRom(path));
            byte[][] before = form.maps;
            rom = Rom();
            // 0x6000 bytes still hold map 0 but end before map 1's offset, so decoding fails
            // partway; AreSame checks that the earlier arrays were kept whole.
            Array.Resize(ref rom, 0x6000);
            File.WriteAllBytes(path, rom);
            Assert.IsNotNull(form.OpenRom(path));
            Assert.AreSame(before, form.maps);
        }

        [Test]
        public void PaintingIgnoresOtherButtonsAndPointsOutsideTheMap() {
            form.mapPictureBox_MouseDown(null, new MouseEventArgs(MouseButtons.Left, 1, 8, 8, 0));
            File.WriteAllBytes(path, Rom());
            form.OpenRom(path);
            form.mapPictureBox_MouseDown(null, new MouseEventArgs(MouseButtons.Right, 1, 8, 8, 0));
            // x = -8 divides to column 0, so this stays out only through the sign check; 1030 and
            // 1210 give column 64 and row 75, both past the edge.
            form.mapPictureBox_MouseDown(null, new MouseEventArgs(MouseButtons.Left, 0, -8, 8, 0));
            form.mapPictureBox_MouseDown(null, new MouseEventArgs(MouseButtons.Left, 0, 1030, 1210, 0));
            Assert.AreEqual(0xC, form.maps[0][0]);
        }

        [Test]
        public void PaintAndSaveWritesTheMapBackIntoTheRom() {
            byte[] rom = Rom();
            rom[0x100] = 0x42;
            // Map 1 now starts with 64 single-tile runs for row 0 followed by 296 runs of 16, so
            // it reads 360 bytes and that is its room.
            for (int i = 0; i < 64; i++) {
                rom[offsets[1] + i] = 0x0C;
            }
            for (int i = 300; i < 360; i++) {
                rom[offsets[1] + i] = 0xFC;
            }
            File.WriteAllBytes(path, rom);
            form.OpenRom(path);
            // Tiles 44–67 are columns 44–63 of row 0 and columns 0–3 of row 1.
            Paint(5, 1, 44, 67);
            Assert.IsNull(form.SaveRom());

            byte[] expected = (byte[])rom.Clone();
            // The new encoding is 302 bytes: row 0 is water 16, 16, 12 and grass 16, 4; row 1 is
            // grass 4 and water 16, 16, 16, 12; the other 73 rows take four runs each. Bytes
            // 302–359 and the byte at 0x100 keep their old values.
            for (int i = 0; i < 302; i++) {
                expected[offsets[1] + i] = 0xFC;
            }
            new byte[] { 0xFC, 0xFC, 0xBC, 0xF5, 0x35, 0x35, 0xFC, 0xFC, 0xFC, 0xBC }.CopyTo(expected, offsets[1]);
            Assert.AreEqual(expected, File.ReadAllBytes(path));

            Assert.IsNull(form.OpenRom(path));
            // Reopening the saved file must decode the same edit: tile 43 water, tiles 44 through
            // 67 grass, tile 68 water.
            Assert.AreEqual(new int[] { 0xC, 5, 5, 0xC }, new int[] { form.maps[1][43], form.maps[1][44], form.maps[1][67], form.maps[1][68] });
        }

        [Test]
        public void SaveRefusesAMapThatNoLongerFits() {
            byte[] rom = Rom();
            File.WriteAllBytes(path, rom);
            form.OpenRom(path);
            // Painting tile 1 of East Hyrule splits row 0 from four runs into six, giving 302
            // bytes against a room of 300.
            Paint(5, 2, 1, 1);
            string error = form.SaveRom();
            StringAssert.Contains("East Hyrule", error);
            StringAssert.Contains("302", error);
            StringAssert.Contains("300", error);
            Assert.AreEqual(rom, File.ReadAllBytes(path));
        }
    }
}
