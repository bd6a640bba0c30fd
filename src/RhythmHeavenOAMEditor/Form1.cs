using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RhythmHeavenOAMEditor
{
    /// <summary>
    /// The main window: opens the tile, palette and OAM files, shows the frame at the chosen offset
    /// in the viewer, edits the selected OAMs in the property grid and writes the frame back.
    /// </summary>
    public partial class Form1 : Form
    {
        private string m_oamfile;
        private byte[] m_oamdata;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks for a file to open; null when the dialog is cancelled.
        /// </summary>
        private string AskFile(string title)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = title;
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>
        /// Shows the frame at the offset in the box, read from data, and clears the selection. A
        /// frame that runs past the end of data is refused with a message, and the shown frame is
        /// kept.
        /// </summary>
        private bool ShowFrame(byte[] data)
        {
            FrameData frame;
            try
            {
                frame = new FrameData(data, (int)offsetBox.Value);
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show(this, "The frame at offset " + offsetBox.Text + " runs past the end of the OAM data.", Text);
                return false;
            }

            oamViewer.Frame = frame;
            oamViewer.Enabled = addOamButton.Enabled = saveOamDataToolStripMenuItem.Enabled = true;
            oamViewer.SelectedOams = new List<int>();
            return true;
        }

        private void openGraphicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string file = AskFile("Open graphics (4bpp tiles, 32 KiB)");
            if (file != null)
            {
                oamViewer.TileSource = File.ReadAllBytes(file);
                oamViewer.ReRender();
            }
        }

        private void openPaletteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string file = AskFile("Open palette (16 palettes of 16 BGR15 colours, 512 bytes)");
            if (file != null)
            {
                oamViewer.PaletteSource = File.ReadAllBytes(file);
                oamViewer.ReRender();
            }
        }

        private void openOamDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string file = AskFile("Open OAM data");
            if (file == null)
                return;

            byte[] data = File.ReadAllBytes(file);
            if (ShowFrame(data))
            {
                m_oamfile = file;
                m_oamdata = data;
            }
        }

        private void saveOamDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrameData frame = oamViewer.Frame;
            if (frame.SizeChanged())
            {
                MessageBox.Show(this, "The frame now has more OAMs than when it was read, so it no longer fits its place in the OAM data. Nothing was written.", Text);
                return;
            }

            byte[] bytes = frame.ToBytes();
            Array.Copy(bytes, 0, m_oamdata, frame.Offset, bytes.Length);
            File.WriteAllBytes(m_oamfile, m_oamdata);
        }

        private void offsetBox_ValueChanged(object sender, EventArgs e)
        {
            if (m_oamdata != null)
                ShowFrame(m_oamdata);
        }

        private void scaleBox_ValueChanged(object sender, EventArgs e)
        {
            oamViewer.ScaleFactor = (int)scaleBox.Value;
        }

        private void backgroundBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            oamViewer.BackGroundType = (OamViewer.BackgroundType)backgroundBox.SelectedItem;
        }

        private void borderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            oamViewer.DrawBorder = borderCheckBox.Checked;
        }

        private void addOamButton_Click(object sender, EventArgs e)
        {
            oamViewer.Frame.OAMs.Add(new OamData());
            oamViewer.SelectedOams = new List<int> { oamViewer.Frame.OAMs.Count - 1 };
        }

        private void oamViewer_SelectedOamsChanged(object sender, EventArgs e)
        {
            propertyGrid.SelectedObjects = oamViewer.SelectedOams.Select(i => (object)oamViewer.Frame.OAMs[i]).ToArray();
        }

        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            oamViewer.ReRender();
        }

        /// <summary>
        /// Each render sets the viewer's image, which repaints it; the tile picture then shows the
        /// tiles that render decoded.
        /// </summary>
        private void oamViewer_Paint(object sender, PaintEventArgs e)
        {
            tilesPictureBox.Image = oamViewer.Frame?.TileSet;
        }
    }
}
