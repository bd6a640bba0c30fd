namespace RhythmHeavenOAMEditor
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openGraphicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openPaletteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openOamDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveOamDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sidePanel = new System.Windows.Forms.Panel();
            this.offsetLabel = new System.Windows.Forms.Label();
            this.offsetBox = new System.Windows.Forms.NumericUpDown();
            this.scaleLabel = new System.Windows.Forms.Label();
            this.scaleBox = new System.Windows.Forms.NumericUpDown();
            this.backgroundLabel = new System.Windows.Forms.Label();
            this.backgroundBox = new System.Windows.Forms.ComboBox();
            this.borderCheckBox = new System.Windows.Forms.CheckBox();
            this.addOamButton = new System.Windows.Forms.Button();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.tilesPictureBox = new System.Windows.Forms.PictureBox();
            this.oamViewer = new RhythmHeavenOAMEditor.OamViewer();
            this.menuStrip.SuspendLayout();
            this.sidePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.offsetBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tilesPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oamViewer)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(800, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openGraphicsToolStripMenuItem,
            this.openPaletteToolStripMenuItem,
            this.openOamDataToolStripMenuItem,
            this.saveOamDataToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openGraphicsToolStripMenuItem
            // 
            this.openGraphicsToolStripMenuItem.Name = "openGraphicsToolStripMenuItem";
            this.openGraphicsToolStripMenuItem.Text = "Open &graphics...";
            this.openGraphicsToolStripMenuItem.Click += new System.EventHandler(this.openGraphicsToolStripMenuItem_Click);
            // 
            // openPaletteToolStripMenuItem
            // 
            this.openPaletteToolStripMenuItem.Name = "openPaletteToolStripMenuItem";
            this.openPaletteToolStripMenuItem.Text = "Open &palette...";
            this.openPaletteToolStripMenuItem.Click += new System.EventHandler(this.openPaletteToolStripMenuItem_Click);
            // 
            // openOamDataToolStripMenuItem
            // 
            this.openOamDataToolStripMenuItem.Name = "openOamDataToolStripMenuItem";
            this.openOamDataToolStripMenuItem.Text = "Open &OAM data...";
            this.openOamDataToolStripMenuItem.Click += new System.EventHandler(this.openOamDataToolStripMenuItem_Click);
            // 
            // saveOamDataToolStripMenuItem
            // 
            this.saveOamDataToolStripMenuItem.Enabled = false;
            this.saveOamDataToolStripMenuItem.Name = "saveOamDataToolStripMenuItem";
            this.saveOamDataToolStripMenuItem.Text = "&Save OAM data";
            this.saveOamDataToolStripMenuItem.Click += new System.EventHandler(this.saveOamDataToolStripMenuItem_Click);
            // 
            // sidePanel
            // 
            this.sidePanel.Controls.Add(this.offsetLabel);
            this.sidePanel.Controls.Add(this.offsetBox);
            this.sidePanel.Controls.Add(this.scaleLabel);
            this.sidePanel.Controls.Add(this.scaleBox);
            this.sidePanel.Controls.Add(this.backgroundLabel);
            this.sidePanel.Controls.Add(this.backgroundBox);
            this.sidePanel.Controls.Add(this.borderCheckBox);
            this.sidePanel.Controls.Add(this.addOamButton);
            this.sidePanel.Controls.Add(this.propertyGrid);
            this.sidePanel.Controls.Add(this.tilesPictureBox);
            this.sidePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.sidePanel.Location = new System.Drawing.Point(530, 24);
            this.sidePanel.Name = "sidePanel";
            this.sidePanel.Size = new System.Drawing.Size(270, 576);
            this.sidePanel.TabIndex = 1;
            // 
            // offsetLabel
            // 
            this.offsetLabel.AutoSize = true;
            this.offsetLabel.Location = new System.Drawing.Point(6, 9);
            this.offsetLabel.Name = "offsetLabel";
            this.offsetLabel.Text = "Frame offset (hex)";
            // 
            // offsetBox
            // 
            this.offsetBox.Hexadecimal = true;
            this.offsetBox.Location = new System.Drawing.Point(140, 6);
            this.offsetBox.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.offsetBox.Name = "offsetBox";
            this.offsetBox.Size = new System.Drawing.Size(120, 20);
            this.offsetBox.TabIndex = 0;
            this.offsetBox.ValueChanged += new System.EventHandler(this.offsetBox_ValueChanged);
            // 
            // scaleLabel
            // 
            this.scaleLabel.AutoSize = true;
            this.scaleLabel.Location = new System.Drawing.Point(6, 37);
            this.scaleLabel.Name = "scaleLabel";
            this.scaleLabel.Text = "Scale";
            // 
            // scaleBox
            // 
            this.scaleBox.Location = new System.Drawing.Point(140, 34);
            this.scaleBox.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.scaleBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.scaleBox.Name = "scaleBox";
            this.scaleBox.Size = new System.Drawing.Size(120, 20);
            this.scaleBox.TabIndex = 1;
            this.scaleBox.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.scaleBox.ValueChanged += new System.EventHandler(this.scaleBox_ValueChanged);
            // 
            // backgroundLabel
            // 
            this.backgroundLabel.AutoSize = true;
            this.backgroundLabel.Location = new System.Drawing.Point(6, 65);
            this.backgroundLabel.Name = "backgroundLabel";
            this.backgroundLabel.Text = "Background";
            // 
            // backgroundBox
            // 
            this.backgroundBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.backgroundBox.Items.AddRange(new object[] {
            RhythmHeavenOAMEditor.OamViewer.BackgroundType.none,
            RhythmHeavenOAMEditor.OamViewer.BackgroundType.light,
            RhythmHeavenOAMEditor.OamViewer.BackgroundType.dark});
            this.backgroundBox.Location = new System.Drawing.Point(140, 62);
            this.backgroundBox.Name = "backgroundBox";
            this.backgroundBox.Size = new System.Drawing.Size(120, 21);
            this.backgroundBox.TabIndex = 2;
            this.backgroundBox.SelectedIndex = 1;
            this.backgroundBox.SelectedIndexChanged += new System.EventHandler(this.backgroundBox_SelectedIndexChanged);
            // 
            // borderCheckBox
            // 
            this.borderCheckBox.AutoSize = true;
            this.borderCheckBox.Checked = true;
            this.borderCheckBox.Location = new System.Drawing.Point(9, 93);
            this.borderCheckBox.Name = "borderCheckBox";
            this.borderCheckBox.TabIndex = 3;
            this.borderCheckBox.Text = "Border";
            this.borderCheckBox.CheckedChanged += new System.EventHandler(this.borderCheckBox_CheckedChanged);
            // 
            // addOamButton
            // 
            this.addOamButton.Enabled = false;
            this.addOamButton.Location = new System.Drawing.Point(140, 89);
            this.addOamButton.Name = "addOamButton";
            this.addOamButton.Size = new System.Drawing.Size(120, 23);
            this.addOamButton.TabIndex = 4;
            this.addOamButton.Text = "Add OAM";
            this.addOamButton.Click += new System.EventHandler(this.addOamButton_Click);
            // 
            // propertyGrid
            // 
            this.propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGrid.Location = new System.Drawing.Point(6, 120);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(258, 312);
            this.propertyGrid.TabIndex = 5;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            // 
            // tilesPictureBox
            // 
            this.tilesPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tilesPictureBox.Location = new System.Drawing.Point(6, 438);
            this.tilesPictureBox.Name = "tilesPictureBox";
            this.tilesPictureBox.Size = new System.Drawing.Size(128, 128);
            this.tilesPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.tilesPictureBox.TabStop = false;
            // 
            // oamViewer
            // 
            this.oamViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oamViewer.Enabled = false;
            this.oamViewer.Location = new System.Drawing.Point(0, 24);
            this.oamViewer.Name = "oamViewer";
            this.oamViewer.Size = new System.Drawing.Size(530, 576);
            this.oamViewer.TabStop = false;
            this.oamViewer.SelectedOamsChanged += new System.EventHandler(this.oamViewer_SelectedOamsChanged);
            this.oamViewer.Paint += new System.Windows.Forms.PaintEventHandler(this.oamViewer_Paint);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.oamViewer);
            this.Controls.Add(this.sidePanel);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Form1";
            this.Text = "OAM Editor";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.sidePanel.ResumeLayout(false);
            this.sidePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.offsetBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tilesPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oamViewer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openGraphicsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openPaletteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openOamDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveOamDataToolStripMenuItem;
        private System.Windows.Forms.Panel sidePanel;
        private System.Windows.Forms.Label offsetLabel;
        private System.Windows.Forms.NumericUpDown offsetBox;
        private System.Windows.Forms.Label scaleLabel;
        private System.Windows.Forms.NumericUpDown scaleBox;
        private System.Windows.Forms.Label backgroundLabel;
        private System.Windows.Forms.ComboBox backgroundBox;
        private System.Windows.Forms.CheckBox borderCheckBox;
        private System.Windows.Forms.Button addOamButton;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.PictureBox tilesPictureBox;
        private OamViewer oamViewer;
    }
}
