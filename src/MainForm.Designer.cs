namespace SongLoader
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this._lbl1Info = new System.Windows.Forms.Label();
            this._btn1Website = new System.Windows.Forms.Button();
            this._lbl2Load = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this._lbl2DragDrop = new System.Windows.Forms.Label();
            this._btn2SelectSongs = new System.Windows.Forms.Button();
            this._lbl2or = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this._lbl3WatchProgress = new System.Windows.Forms.Label();
            this._progressGrid = new System.Windows.Forms.DataGridView();
            this._lbl4AddMore = new System.Windows.Forms.Label();
            this._btn4LaunchGame = new System.Windows.Forms.Button();
            this._timerMain = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._progressGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // _lbl1Info
            // 
            this._lbl1Info.AutoSize = true;
            this._lbl1Info.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._lbl1Info.Location = new System.Drawing.Point(12, 26);
            this._lbl1Info.Name = "_lbl1Info";
            this._lbl1Info.Size = new System.Drawing.Size(433, 25);
            this._lbl1Info.TabIndex = 0;
            this._lbl1Info.Text = "1. Download additional songs from a website";
            // 
            // _btn1Website
            // 
            this._btn1Website.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._btn1Website.Location = new System.Drawing.Point(488, 27);
            this._btn1Website.Name = "_btn1Website";
            this._btn1Website.Size = new System.Drawing.Size(205, 32);
            this._btn1Website.TabIndex = 1;
            this._btn1Website.Text = "Download songs";
            this._btn1Website.UseVisualStyleBackColor = true;
            this._btn1Website.Click += new System.EventHandler(this._btn1Website_Click);
            // 
            // _lbl2Load
            // 
            this._lbl2Load.AutoSize = true;
            this._lbl2Load.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbl2Load.Location = new System.Drawing.Point(12, 80);
            this._lbl2Load.Name = "_lbl2Load";
            this._lbl2Load.Size = new System.Drawing.Size(179, 25);
            this._lbl2Load.TabIndex = 2;
            this._lbl2Load.Text = "2. Add new songs";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this._lbl2DragDrop);
            this.panel1.Location = new System.Drawing.Point(57, 127);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(272, 85);
            this.panel1.TabIndex = 3;
            // 
            // _lbl2DragDrop
            // 
            this._lbl2DragDrop.AutoSize = true;
            this._lbl2DragDrop.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._lbl2DragDrop.Location = new System.Drawing.Point(43, 29);
            this._lbl2DragDrop.Name = "_lbl2DragDrop";
            this._lbl2DragDrop.Size = new System.Drawing.Size(186, 19);
            this._lbl2DragDrop.TabIndex = 0;
            this._lbl2DragDrop.Text = "Drag the new songs here";
            // 
            // _btn2SelectSongs
            // 
            this._btn2SelectSongs.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._btn2SelectSongs.Location = new System.Drawing.Point(409, 125);
            this._btn2SelectSongs.Name = "_btn2SelectSongs";
            this._btn2SelectSongs.Size = new System.Drawing.Size(284, 87);
            this._btn2SelectSongs.TabIndex = 4;
            this._btn2SelectSongs.Text = "Click here to select new songs";
            this._btn2SelectSongs.UseVisualStyleBackColor = true;
            this._btn2SelectSongs.Click += new System.EventHandler(this._btn2SelectSongs_Click);
            // 
            // _lbl2or
            // 
            this._lbl2or.AutoSize = true;
            this._lbl2or.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._lbl2or.Location = new System.Drawing.Point(358, 157);
            this._lbl2or.Name = "_lbl2or";
            this._lbl2or.Size = new System.Drawing.Size(24, 19);
            this._lbl2or.TabIndex = 5;
            this._lbl2or.Text = "or";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Multiselect = true;
            // 
            // _lbl3WatchProgress
            // 
            this._lbl3WatchProgress.AutoSize = true;
            this._lbl3WatchProgress.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._lbl3WatchProgress.Location = new System.Drawing.Point(12, 233);
            this._lbl3WatchProgress.Name = "_lbl3WatchProgress";
            this._lbl3WatchProgress.Size = new System.Drawing.Size(268, 25);
            this._lbl3WatchProgress.TabIndex = 6;
            this._lbl3WatchProgress.Text = "3. Watch the progress here";
            // 
            // _progressGrid
            // 
            this._progressGrid.AllowUserToAddRows = false;
            this._progressGrid.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gainsboro;
            this._progressGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this._progressGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._progressGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this._progressGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._progressGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this._progressGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._progressGrid.DefaultCellStyle = dataGridViewCellStyle3;
            this._progressGrid.Location = new System.Drawing.Point(57, 277);
            this._progressGrid.MultiSelect = false;
            this._progressGrid.Name = "_progressGrid";
            this._progressGrid.ReadOnly = true;
            this._progressGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._progressGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this._progressGrid.RowHeadersVisible = false;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this._progressGrid.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this._progressGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._progressGrid.ShowCellErrors = false;
            this._progressGrid.ShowCellToolTips = false;
            this._progressGrid.ShowEditingIcon = false;
            this._progressGrid.ShowRowErrors = false;
            this._progressGrid.Size = new System.Drawing.Size(636, 283);
            this._progressGrid.TabIndex = 7;
            // 
            // _lbl4AddMore
            // 
            this._lbl4AddMore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lbl4AddMore.AutoSize = true;
            this._lbl4AddMore.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._lbl4AddMore.Location = new System.Drawing.Point(12, 593);
            this._lbl4AddMore.Name = "_lbl4AddMore";
            this._lbl4AddMore.Size = new System.Drawing.Size(379, 25);
            this._lbl4AddMore.TabIndex = 8;
            this._lbl4AddMore.Text = "4. Add more songs or lanuch the game";
            // 
            // _btn4LaunchGame
            // 
            this._btn4LaunchGame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btn4LaunchGame.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._btn4LaunchGame.Location = new System.Drawing.Point(488, 594);
            this._btn4LaunchGame.Name = "_btn4LaunchGame";
            this._btn4LaunchGame.Size = new System.Drawing.Size(205, 32);
            this._btn4LaunchGame.TabIndex = 9;
            this._btn4LaunchGame.Text = "Start";
            this._btn4LaunchGame.UseVisualStyleBackColor = true;
            this._btn4LaunchGame.Click += new System.EventHandler(this._btn4LaunchGame_Click);
            // 
            // _timerMain
            // 
            this._timerMain.Enabled = true;
            this._timerMain.Tick += new System.EventHandler(this._timerMain_Tick);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(749, 654);
            this.Controls.Add(this._btn4LaunchGame);
            this.Controls.Add(this._lbl4AddMore);
            this.Controls.Add(this._progressGrid);
            this.Controls.Add(this._lbl3WatchProgress);
            this.Controls.Add(this._lbl2or);
            this.Controls.Add(this._btn2SelectSongs);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._lbl2Load);
            this.Controls.Add(this._btn1Website);
            this.Controls.Add(this._lbl1Info);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "Add new songs";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._progressGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _lbl1Info;
        private System.Windows.Forms.Button _btn1Website;
        private System.Windows.Forms.Label _lbl2Load;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label _lbl2DragDrop;
        private System.Windows.Forms.Button _btn2SelectSongs;
        private System.Windows.Forms.Label _lbl2or;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label _lbl3WatchProgress;
        private System.Windows.Forms.DataGridView _progressGrid;
        private System.Windows.Forms.Label _lbl4AddMore;
        private System.Windows.Forms.Button _btn4LaunchGame;
        private System.Windows.Forms.Timer _timerMain;
    }
}
