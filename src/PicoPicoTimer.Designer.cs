using System;

namespace PicoPicoTimer {
    partial class PicoPicoTimer {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(PicoPicoTimer));
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.numericUpDownHours = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMinutes = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSeconds = new System.Windows.Forms.NumericUpDown();
            this.button3min = new System.Windows.Forms.Button();
            this.button10min = new System.Windows.Forms.Button();
            this.checkBoxDisplayOff = new System.Windows.Forms.CheckBox();
            this.buttonDisplayOff = new System.Windows.Forms.Button();
            this.groupBoxOption = new System.Windows.Forms.GroupBox();
            this.checkBoxTopMost = new System.Windows.Forms.CheckBox();
            this.buttonSoundTest = new System.Windows.Forms.Button();
            this.checkBoxUseTasktray = new System.Windows.Forms.CheckBox();
            this.checkBoxUseBeep = new System.Windows.Forms.CheckBox();
            this.textBoxSound2 = new System.Windows.Forms.TextBox();
            this.textBoxSound1 = new System.Windows.Forms.TextBox();
            this.buttonSound2 = new System.Windows.Forms.Button();
            this.buttonSound1 = new System.Windows.Forms.Button();
            this.numericUpDownSoundDelay = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownStartDelay = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.button60min = new System.Windows.Forms.Button();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.buttonOption = new System.Windows.Forms.Button();
            this.labelVer = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeconds)).BeginInit();
            this.groupBoxOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSoundDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(12, 12);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "Start(&S)";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.ButtonStart_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(93, 12);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 23);
            this.buttonReset.TabIndex = 1;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.ButtonReset_Click);
            // 
            // numericUpDownHours
            // 
            this.numericUpDownHours.Font = new System.Drawing.Font("MS UI Gothic", 20F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDownHours.Location = new System.Drawing.Point(13, 42);
            this.numericUpDownHours.Maximum = new decimal(new int[] {24, 0, 0, 0});
            this.numericUpDownHours.Name = "numericUpDownHours";
            this.numericUpDownHours.Size = new System.Drawing.Size(74, 34);
            this.numericUpDownHours.TabIndex = 3;
            this.numericUpDownHours.Enter += new System.EventHandler(this.NumericUpDownHours_Enter);
            this.numericUpDownHours.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NumericUpDownHours_KeyDown);
            this.numericUpDownHours.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PicoPicoTimer_KeyUp);
            // 
            // numericUpDownMinutes
            // 
            this.numericUpDownMinutes.Font = new System.Drawing.Font("MS UI Gothic", 20F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDownMinutes.Location = new System.Drawing.Point(93, 42);
            this.numericUpDownMinutes.Maximum = new decimal(new int[] {1440, 0, 0, 0});
            this.numericUpDownMinutes.Name = "numericUpDownMinutes";
            this.numericUpDownMinutes.Size = new System.Drawing.Size(75, 34);
            this.numericUpDownMinutes.TabIndex = 4;
            this.numericUpDownMinutes.Enter += new System.EventHandler(this.NumericUpDownMinutes_Enter);
            this.numericUpDownMinutes.KeyDown +=
                new System.Windows.Forms.KeyEventHandler(this.NumericUpDownMinutes_KeyDown);
            this.numericUpDownMinutes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PicoPicoTimer_KeyUp);
            // 
            // numericUpDownSeconds
            // 
            this.numericUpDownSeconds.Font = new System.Drawing.Font("MS UI Gothic", 20F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDownSeconds.Location = new System.Drawing.Point(174, 42);
            this.numericUpDownSeconds.Maximum = new decimal(new int[] {3600, 0, 0, 0});
            this.numericUpDownSeconds.Name = "numericUpDownSeconds";
            this.numericUpDownSeconds.Size = new System.Drawing.Size(76, 34);
            this.numericUpDownSeconds.TabIndex = 5;
            this.numericUpDownSeconds.Enter += new System.EventHandler(this.NumericUpDownSeconds_Enter);
            this.numericUpDownSeconds.KeyDown +=
                new System.Windows.Forms.KeyEventHandler(this.NumericUpDownSeconds_KeyDown);
            this.numericUpDownSeconds.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PicoPicoTimer_KeyUp);
            // 
            // button3min
            // 
            this.button3min.Location = new System.Drawing.Point(174, 84);
            this.button3min.Name = "button3min";
            this.button3min.Size = new System.Drawing.Size(75, 23);
            this.button3min.TabIndex = 8;
            this.button3min.Text = "3 Min";
            this.button3min.UseVisualStyleBackColor = true;
            this.button3min.Click += new System.EventHandler(this.Button3min_Click);
            // 
            // button10min
            // 
            this.button10min.Location = new System.Drawing.Point(93, 84);
            this.button10min.Name = "button10min";
            this.button10min.Size = new System.Drawing.Size(75, 23);
            this.button10min.TabIndex = 7;
            this.button10min.Text = "10 Min";
            this.button10min.UseVisualStyleBackColor = true;
            this.button10min.Click += new System.EventHandler(this.Button10min_Click);
            // 
            // checkBoxDisplayOff
            // 
            this.checkBoxDisplayOff.AutoSize = true;
            this.checkBoxDisplayOff.Location = new System.Drawing.Point(6, 22);
            this.checkBoxDisplayOff.Name = "checkBoxDisplayOff";
            this.checkBoxDisplayOff.Size = new System.Drawing.Size(111, 16);
            this.checkBoxDisplayOff.TabIndex = 0;
            this.checkBoxDisplayOff.Text = "Start Display Off";
            this.checkBoxDisplayOff.UseVisualStyleBackColor = true;
            // 
            // buttonDisplayOff
            // 
            this.buttonDisplayOff.Location = new System.Drawing.Point(162, 18);
            this.buttonDisplayOff.Name = "buttonDisplayOff";
            this.buttonDisplayOff.Size = new System.Drawing.Size(96, 23);
            this.buttonDisplayOff.TabIndex = 1;
            this.buttonDisplayOff.Text = "Display Off(&D)";
            this.buttonDisplayOff.UseVisualStyleBackColor = true;
            this.buttonDisplayOff.Click += new System.EventHandler(this.ButtonDisplayOff_Click);
            // 
            // groupBoxOption
            // 
            this.groupBoxOption.Controls.Add(this.checkBoxTopMost);
            this.groupBoxOption.Controls.Add(this.buttonSoundTest);
            this.groupBoxOption.Controls.Add(this.checkBoxUseTasktray);
            this.groupBoxOption.Controls.Add(this.checkBoxUseBeep);
            this.groupBoxOption.Controls.Add(this.textBoxSound2);
            this.groupBoxOption.Controls.Add(this.textBoxSound1);
            this.groupBoxOption.Controls.Add(this.buttonSound2);
            this.groupBoxOption.Controls.Add(this.buttonSound1);
            this.groupBoxOption.Controls.Add(this.numericUpDownSoundDelay);
            this.groupBoxOption.Controls.Add(this.label2);
            this.groupBoxOption.Controls.Add(this.numericUpDownStartDelay);
            this.groupBoxOption.Controls.Add(this.label1);
            this.groupBoxOption.Controls.Add(this.buttonDisplayOff);
            this.groupBoxOption.Controls.Add(this.checkBoxDisplayOff);
            this.groupBoxOption.Location = new System.Drawing.Point(12, 113);
            this.groupBoxOption.Name = "groupBoxOption";
            this.groupBoxOption.Size = new System.Drawing.Size(280, 191);
            this.groupBoxOption.TabIndex = 10;
            this.groupBoxOption.TabStop = false;
            this.groupBoxOption.Text = "Option";
            // 
            // checkBoxTopMost
            // 
            this.checkBoxTopMost.AutoSize = true;
            this.checkBoxTopMost.Location = new System.Drawing.Point(86, 85);
            this.checkBoxTopMost.Name = "checkBoxTopMost";
            this.checkBoxTopMost.Size = new System.Drawing.Size(68, 16);
            this.checkBoxTopMost.TabIndex = 7;
            this.checkBoxTopMost.Text = "TopMost";
            this.checkBoxTopMost.UseVisualStyleBackColor = true;
            this.checkBoxTopMost.CheckedChanged += new System.EventHandler(this.CheckBoxTopMost_CheckedChanged);
            // 
            // buttonSoundTest
            // 
            this.buttonSoundTest.Location = new System.Drawing.Point(6, 160);
            this.buttonSoundTest.Name = "buttonSoundTest";
            this.buttonSoundTest.Size = new System.Drawing.Size(268, 23);
            this.buttonSoundTest.TabIndex = 13;
            this.buttonSoundTest.Text = "Sound Test(no loop)";
            this.buttonSoundTest.UseVisualStyleBackColor = true;
            this.buttonSoundTest.Click += new System.EventHandler(this.ButtonSoundTest_Click);
            // 
            // checkBoxUseTasktray
            // 
            this.checkBoxUseTasktray.AutoSize = true;
            this.checkBoxUseTasktray.Location = new System.Drawing.Point(162, 85);
            this.checkBoxUseTasktray.Name = "checkBoxUseTasktray";
            this.checkBoxUseTasktray.Size = new System.Drawing.Size(118, 16);
            this.checkBoxUseTasktray.TabIndex = 8;
            this.checkBoxUseTasktray.Text = "Minimum Tasktray";
            this.checkBoxUseTasktray.UseVisualStyleBackColor = true;
            // 
            // checkBoxUseBeep
            // 
            this.checkBoxUseBeep.AutoSize = true;
            this.checkBoxUseBeep.Checked = true;
            this.checkBoxUseBeep.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUseBeep.Location = new System.Drawing.Point(6, 85);
            this.checkBoxUseBeep.Name = "checkBoxUseBeep";
            this.checkBoxUseBeep.Size = new System.Drawing.Size(74, 16);
            this.checkBoxUseBeep.TabIndex = 6;
            this.checkBoxUseBeep.Text = "Use Beep";
            this.checkBoxUseBeep.UseVisualStyleBackColor = true;
            this.checkBoxUseBeep.CheckedChanged += new System.EventHandler(this.CheckBoxUseBeep_CheckedChanged);
            // 
            // textBoxSound2
            // 
            this.textBoxSound2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxSound2.Location = new System.Drawing.Point(5, 133);
            this.textBoxSound2.Name = "textBoxSound2";
            this.textBoxSound2.Size = new System.Drawing.Size(194, 20);
            this.textBoxSound2.TabIndex = 11;
            // 
            // textBoxSound1
            // 
            this.textBoxSound1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxSound1.Location = new System.Drawing.Point(6, 109);
            this.textBoxSound1.Name = "textBoxSound1";
            this.textBoxSound1.Size = new System.Drawing.Size(193, 20);
            this.textBoxSound1.TabIndex = 9;
            // 
            // buttonSound2
            // 
            this.buttonSound2.Location = new System.Drawing.Point(205, 132);
            this.buttonSound2.Name = "buttonSound2";
            this.buttonSound2.Size = new System.Drawing.Size(69, 22);
            this.buttonSound2.TabIndex = 12;
            this.buttonSound2.Text = "2nd(loop)";
            this.buttonSound2.UseVisualStyleBackColor = true;
            this.buttonSound2.Click += new System.EventHandler(this.ButtonSound2_Click);
            // 
            // buttonSound1
            // 
            this.buttonSound1.Location = new System.Drawing.Point(205, 108);
            this.buttonSound1.Name = "buttonSound1";
            this.buttonSound1.Size = new System.Drawing.Size(69, 22);
            this.buttonSound1.TabIndex = 10;
            this.buttonSound1.Text = "1st(first)";
            this.buttonSound1.UseVisualStyleBackColor = true;
            this.buttonSound1.Click += new System.EventHandler(this.ButtonSound1_Click);
            // 
            // numericUpDownSoundDelay
            // 
            this.numericUpDownSoundDelay.Increment = new decimal(new int[] {500, 0, 0, 0});
            this.numericUpDownSoundDelay.Location = new System.Drawing.Point(162, 60);
            this.numericUpDownSoundDelay.Maximum = new decimal(new int[] {20000, 0, 0, 0});
            this.numericUpDownSoundDelay.Minimum = new decimal(new int[] {1000, 0, 0, 0});
            this.numericUpDownSoundDelay.Name = "numericUpDownSoundDelay";
            this.numericUpDownSoundDelay.Size = new System.Drawing.Size(90, 19);
            this.numericUpDownSoundDelay.TabIndex = 5;
            this.numericUpDownSoundDelay.Value = new decimal(new int[] {2000, 0, 0, 0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(160, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "Sound Delay(ms)";
            // 
            // numericUpDownStartDelay
            // 
            this.numericUpDownStartDelay.Increment = new decimal(new int[] {100, 0, 0, 0});
            this.numericUpDownStartDelay.Location = new System.Drawing.Point(6, 60);
            this.numericUpDownStartDelay.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.numericUpDownStartDelay.Minimum = new decimal(new int[] {500, 0, 0, 0});
            this.numericUpDownStartDelay.Name = "numericUpDownStartDelay";
            this.numericUpDownStartDelay.Size = new System.Drawing.Size(86, 19);
            this.numericUpDownStartDelay.TabIndex = 3;
            this.numericUpDownStartDelay.Value = new decimal(new int[] {500, 0, 0, 0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "Start Delay(ms)";
            // 
            // button60min
            // 
            this.button60min.Location = new System.Drawing.Point(13, 84);
            this.button60min.Name = "button60min";
            this.button60min.Size = new System.Drawing.Size(75, 23);
            this.button60min.TabIndex = 6;
            this.button60min.Text = "60 Min";
            this.button60min.UseVisualStyleBackColor = true;
            this.button60min.Click += new System.EventHandler(this.Button60min_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "PicoPicoTimer";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.NotifyIcon1_DoubleClick);
            // 
            // buttonOption
            // 
            this.buttonOption.Location = new System.Drawing.Point(174, 12);
            this.buttonOption.Name = "buttonOption";
            this.buttonOption.Size = new System.Drawing.Size(76, 24);
            this.buttonOption.TabIndex = 2;
            this.buttonOption.Text = "Option";
            this.buttonOption.UseVisualStyleBackColor = true;
            this.buttonOption.Click += new System.EventHandler(this.ButtonOption_Click);
            // 
            // labelVer
            // 
            this.labelVer.AutoSize = true;
            this.labelVer.Location = new System.Drawing.Point(257, 19);
            this.labelVer.Name = "labelVer";
            this.labelVer.Size = new System.Drawing.Size(44, 12);
            this.labelVer.TabIndex = 9;
            this.labelVer.Text = "Version";
            // 
            // PicoPicoTimer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(304, 313);
            this.Controls.Add(this.labelVer);
            this.Controls.Add(this.buttonOption);
            this.Controls.Add(this.button60min);
            this.Controls.Add(this.groupBoxOption);
            this.Controls.Add(this.button10min);
            this.Controls.Add(this.button3min);
            this.Controls.Add(this.numericUpDownSeconds);
            this.Controls.Add(this.numericUpDownMinutes);
            this.Controls.Add(this.numericUpDownHours);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonStart);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PicoPicoTimer";
            this.Text = "PicoPicoTimer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PicoPicoTimer_FormClosing);
            this.Load += new System.EventHandler(this.PicoPicoTimer_Load);
            this.SizeChanged += new System.EventHandler(this.PicoPicoTimer_SizeChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PicoPicoTimer_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeconds)).EndInit();
            this.groupBoxOption.ResumeLayout(false);
            this.groupBoxOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSoundDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.NumericUpDown numericUpDownHours;
        private System.Windows.Forms.NumericUpDown numericUpDownMinutes;
        private System.Windows.Forms.NumericUpDown numericUpDownSeconds;
        private System.Windows.Forms.Button button3min;
        private System.Windows.Forms.Button button10min;
        private System.Windows.Forms.CheckBox checkBoxDisplayOff;
        private System.Windows.Forms.Button buttonDisplayOff;
        private System.Windows.Forms.GroupBox groupBoxOption;
        private System.Windows.Forms.Button button60min;
        private System.Windows.Forms.NumericUpDown numericUpDownSoundDelay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownStartDelay;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxSound2;
        private System.Windows.Forms.TextBox textBoxSound1;
        private System.Windows.Forms.Button buttonSound2;
        private System.Windows.Forms.Button buttonSound1;
        private System.Windows.Forms.CheckBox checkBoxUseBeep;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.CheckBox checkBoxUseTasktray;
        private System.Windows.Forms.Button buttonSoundTest;
        private System.Windows.Forms.Button buttonOption;
        private System.Windows.Forms.CheckBox checkBoxTopMost;
        private System.Windows.Forms.Label labelVer;
    }
}
