/*
 * Loads the four overworld maps of an NES ROM into arrays of terrain values, lets the user paint
 * terrain on one map at a time, and writes the maps back into the same file. OpenRom decodes each
 * map's run-length bytes into 4800 values and records how many bytes each map used. DrawMap
 * renders the selected map, and the mouse handler changes one value and redraws only that tile.
 * SaveRom re-encodes every map and writes only if each still fits in the bytes it was read from;
 * the Save item is enabled only after a successful open, because saving needs the kept file bytes
 * and path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using zeldaIIoverworldtileeditor.Properties;

[assembly: InternalsVisibleTo("zeldaIIoverworldtileeditor.Tests")]

namespace zeldaIIoverworldtileeditor {
    public partial class Form1 : Form {
        /// <summary>
        /// A map is 64 × 75 = 4800 tiles drawn 16 pixels square, so a whole map bitmap is 1024 ×
        /// 1200.
        /// </summary>
        const int MapWidth = 64, MapHeight = 75, TileSize = 16;
        // Where each map's data starts in the ROM file, in the chooser's order.
        static readonly int[] mapOffsets = { 0x506C, 0x665C, 0x9056, 0xA65C };

        // The terrain types in ROM order: 0 town ... F spider.
        readonly Bitmap[] paletteImages = {
            Resources.town, Resources.hole, Resources.palace, Resources.bridge,
            Resources.desert, Resources.grass, Resources.forest, Resources.swamp,
            Resources.graveyard, Resources.road, Resources.lavapath, Resources.mountain,
            Resources.water, Resources.water_walkable, Resources.boulder, Resources.spider };
        /// <summary>
        /// Indexed by terrain value; a value is a 4-bit nibble, so these 16 entries cover every
        /// value a map can hold.
        /// </summary>
        readonly Bitmap[] tileImages = {
            Resources.town16, Resources.hole16, Resources.palace16, Resources.bridge16,
            Resources.desert16, Resources.grass16, Resources.forest16, Resources.swamp16,
            Resources.graveyard16, Resources.road16, Resources.lavapath16, Resources.mountain16,
            Resources.water16, Resources.water_walkable16, Resources.boulder16, Resources.spider16 };

        internal byte[][] maps = new byte[mapOffsets.Length][];
        /// <summary>
        /// For each map, how many ROM bytes its data occupied when read; SaveRom uses it as the
        /// limit for the re-encoded data.
        /// </summary>
        int[] rooms;
        /// <summary>
        /// The whole file as read, kept so that a save rewrites only the map areas and leaves every
        /// other byte as it was.
        /// </summary>
        byte[] rom;
        string romPath;
        int terrain;

        public Form1() {
            InitializeComponent();
            for (int i = 0; i < paletteImages.Length; i++) {
                Button button = new Button();
                button.Image = paletteImages[i];
                button.Size = new Size(44, 40);
                button.Tag = i;
                button.Click += new EventHandler(paletteButton_Click);
                palettePanel.Controls.Add(button);
            }
            // Buttons were added in terrain order, so control index equals terrain value;
            // paletteButton_Click relies on this to clear the previous highlight.
            palettePanel.Controls[terrain].BackColor = Color.Red;
            mapComboBox.SelectedIndex = 0;
        }

        // Reads the four maps from a ROM file; returns why it can't, or null when it did.
        internal string OpenRom(string path) {
            byte[] data = File.ReadAllBytes(path);
            if (data.Length < 4 || data[0] != 'N' || data[1] != 'E' || data[2] != 'S' || data[3] != 0x1A) {
                return path + " is not an NES ROM file.";
            }
            // Decodes into locals and assigns the fields only after every map succeeds, so a
            // failed open leaves the loaded maps and file as they were.
            byte[][] newMaps = new byte[mapOffsets.Length][];
            int[] newRooms = new int[mapOffsets.Length];
            for (int m = 0; m < mapOffsets.Length; m++) {
                newMaps[m] = new byte[MapWidth * MapHeight];
                int pos = mapOffsets[m];
                // Each ROM byte is one run: the high nibble is length minus one and the low nibble
                // is terrain, so 0xFC writes 16 tiles of 0xC and 0x35 writes 4 tiles of 5. Runs
                // may carry past a row end, and the last run is cut at tile 4800.
                for (int n = 0; n < newMaps[m].Length; pos++) {
                    if (pos >= data.Length) {
                        return path + " is too short to hold the overworld maps.";
                    }
                    for (int i = 0; i <= data[pos] >> 4 && n < newMaps[m].Length; i++) {
                        newMaps[m][n++] = (byte)(data[pos] & 0xF);
                    }
                }
                // pos has moved past the last byte used, so this is a byte count: 300 bytes of
                // 0xFC fill 4800 tiles and give 300.
                newRooms[m] = pos - mapOffsets[m];
            }
            rom = data;
            romPath = path;
            maps = newMaps;
            rooms = newRooms;
            saveToolStripMenuItem.Enabled = true;
            DrawMap();
            return null;
        }

        // Writes the four maps back into the ROM file; returns why it can't, or null when it did.
        internal string SaveRom() {
            byte[][] encoded = new byte[mapOffsets.Length][];
            // Encodes every map before writing and returns on the first one too long, so the file
            // is written whole or not at all.
            for (int m = 0; m < mapOffsets.Length; m++) {
                encoded[m] = EncodeMap(maps[m]);
                if (encoded[m].Length > rooms[m]) {
                    return mapComboBox.Items[m] + " needs " + encoded[m].Length + " bytes, but has room for only " + rooms[m] + ". Nothing was saved.";
                }
            }
            for (int m = 0; m < mapOffsets.Length; m++) {
                // Data shorter than the room leaves that map's remaining old bytes in place after
                // it.
                encoded[m].CopyTo(rom, mapOffsets[m]);
            }
            File.WriteAllBytes(romPath, rom);
            return null;
        }

        // Row by row, runs of one terrain of at most 16 tiles that never cross the end of a row.
        static byte[] EncodeMap(byte[] tiles) {
            List<byte> data = new List<byte>();
            for (int row = 0; row < MapHeight; row++) {
                int col = 0;
                while (col < MapWidth) {
                    byte tile = tiles[row * MapWidth + col];
                    int length = 1;
                    // Because runs stop at row ends, a map can encode longer than it decoded: in a
                    // row of all 0xC, painting column 1 turns four runs into six (1, 1, 16, 16,
                    // 16, 14 tiles).
                    while (length < 16 && col + length < MapWidth && tiles[row * MapWidth + col + length] == tile) {
                        length++;
                    }
                    data.Add((byte)((length - 1) << 4 | tile));
                    col += length;
                }
            }
            return data.ToArray();
        }

        void DrawMap() {
            byte[] tiles = maps[mapComboBox.SelectedIndex];
            if (tiles == null) {
                return;
            }
            Bitmap bitmap = new Bitmap(MapWidth * TileSize, MapHeight * TileSize);
            using (Graphics g = Graphics.FromImage(bitmap)) {
                for (int n = 0; n < tiles.Length; n++) {
                    g.DrawImage(tileImages[tiles[n]], n % MapWidth * TileSize, n / MapWidth * TileSize, TileSize, TileSize);
                }
            }
            mapPictureBox.Image = bitmap;
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e) {
            using (OpenFileDialog dialog = new OpenFileDialog()) {
                dialog.Filter = "NES ROM files (*.nes)|*.nes|All files (*.*)|*.*";
                if (dialog.ShowDialog() == DialogResult.OK) {
                    string error = OpenRom(dialog.FileName);
                    if (error != null) {
                        MessageBox.Show(error, Text);
                    }
                }
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e) {
            MessageBox.Show(SaveRom() ?? "Saved " + romPath + ".", Text);
        }

        private void mapComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            DrawMap();
        }

        private void paletteButton_Click(object sender, EventArgs e) {
            palettePanel.Controls[terrain].BackColor = SystemColors.Control;
            terrain = (int)((Button)sender).Tag;
            ((Button)sender).BackColor = Color.Red;
        }

        // Paints the chosen terrain on the tile under the pointer while the left button is down.
        internal void mapPictureBox_MouseDown(object sender, MouseEventArgs e) {
            // The designer also wires this to MouseMove, so dragging with the left button held
            // paints each tile passed over.
            byte[] tiles = maps[mapComboBox.SelectedIndex];
            int col = e.X / TileSize, row = e.Y / TileSize;
            // Integer division truncates toward zero, so x from -15 to -1 gives column 0; the sign
            // checks keep such points from painting column 0, and the null check covers the time
            // before any ROM is open.
            if (e.Button != MouseButtons.Left || tiles == null || e.X < 0 || e.Y < 0 || col >= MapWidth || row >= MapHeight) {
                return;
            }
            // Updates the map first, then draws the one tile onto the existing image and
            // invalidates only its rectangle rather than calling DrawMap.
            tiles[row * MapWidth + col] = (byte)terrain;
            using (Graphics g = Graphics.FromImage(mapPictureBox.Image)) {
                g.DrawImage(tileImages[terrain], col * TileSize, row * TileSize, TileSize, TileSize);
            }
            mapPictureBox.Invalidate(new Rectangle(col * TileSize, row * TileSize, TileSize, TileSize));
        }
    }
}
