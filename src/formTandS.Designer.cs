namespace talveno
{
    partial class formTandS
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblMode = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.btnRecalc = new System.Windows.Forms.Button();
            this.gbxAnalizeMode = new System.Windows.Forms.GroupBox();
            this.tbxSpeedUnit = new System.Windows.Forms.TextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.rdoNumber = new System.Windows.Forms.RadioButton();
            this.rdoTime = new System.Windows.Forms.RadioButton();
            this.label14 = new System.Windows.Forms.Label();
            this.dgvTandS = new System.Windows.Forms.DataGridView();
            this.groupBox1.SuspendLayout();
            this.gbxAnalizeMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTandS)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMode
            // 
            this.lblMode.BackColor = System.Drawing.Color.DimGray;
            this.lblMode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMode.ForeColor = System.Drawing.Color.White;
            this.lblMode.Location = new System.Drawing.Point(323, 3);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(78, 18);
            this.lblMode.TabIndex = 88;
            this.lblMode.Text = "－－－";
            this.lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox1.Location = new System.Drawing.Point(159, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(80, 66);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "朝一データ";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton1.Location = new System.Drawing.Point(14, 18);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(47, 16);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "有効";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton2.Location = new System.Drawing.Point(14, 39);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(47, 16);
            this.radioButton2.TabIndex = 0;
            this.radioButton2.Text = "無効";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // btnRecalc
            // 
            this.btnRecalc.BackColor = System.Drawing.Color.DarkRed;
            this.btnRecalc.ForeColor = System.Drawing.Color.White;
            this.btnRecalc.Location = new System.Drawing.Point(247, 52);
            this.btnRecalc.Name = "btnRecalc";
            this.btnRecalc.Size = new System.Drawing.Size(75, 20);
            this.btnRecalc.TabIndex = 1;
            this.btnRecalc.Text = "再計算";
            this.btnRecalc.UseVisualStyleBackColor = false;
            // 
            // gbxAnalizeMode
            // 
            this.gbxAnalizeMode.Controls.Add(this.tbxSpeedUnit);
            this.gbxAnalizeMode.Controls.Add(this.lblUnit);
            this.gbxAnalizeMode.Controls.Add(this.rdoNumber);
            this.gbxAnalizeMode.Controls.Add(this.rdoTime);
            this.gbxAnalizeMode.Controls.Add(this.label14);
            this.gbxAnalizeMode.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gbxAnalizeMode.Location = new System.Drawing.Point(7, 8);
            this.gbxAnalizeMode.Name = "gbxAnalizeMode";
            this.gbxAnalizeMode.Size = new System.Drawing.Size(143, 66);
            this.gbxAnalizeMode.TabIndex = 0;
            this.gbxAnalizeMode.TabStop = false;
            this.gbxAnalizeMode.Text = "速度単位設定";
            // 
            // tbxSpeedUnit
            // 
            this.tbxSpeedUnit.Location = new System.Drawing.Point(71, 39);
            this.tbxSpeedUnit.Name = "tbxSpeedUnit";
            this.tbxSpeedUnit.Size = new System.Drawing.Size(45, 19);
            this.tbxSpeedUnit.TabIndex = 90;
            this.tbxSpeedUnit.Text = "10";
            this.tbxSpeedUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnit.Location = new System.Drawing.Point(119, 43);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(17, 12);
            this.lblUnit.TabIndex = 3;
            this.lblUnit.Text = "回";
            // 
            // rdoNumber
            // 
            this.rdoNumber.AutoSize = true;
            this.rdoNumber.Checked = true;
            this.rdoNumber.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rdoNumber.Location = new System.Drawing.Point(4, 18);
            this.rdoNumber.Name = "rdoNumber";
            this.rdoNumber.Size = new System.Drawing.Size(71, 16);
            this.rdoNumber.TabIndex = 1;
            this.rdoNumber.TabStop = true;
            this.rdoNumber.Text = "約定回数";
            this.rdoNumber.UseVisualStyleBackColor = true;
            // 
            // rdoTime
            // 
            this.rdoTime.AutoSize = true;
            this.rdoTime.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rdoTime.Location = new System.Drawing.Point(82, 18);
            this.rdoTime.Name = "rdoTime";
            this.rdoTime.Size = new System.Drawing.Size(47, 16);
            this.rdoTime.TabIndex = 0;
            this.rdoTime.Text = "時間";
            this.rdoTime.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label14.Location = new System.Drawing.Point(5, 37);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(58, 24);
            this.label14.TabIndex = 4;
            this.label14.Text = "パラメータ 速度単位";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvTandS
            // 
            this.dgvTandS.AllowUserToAddRows = false;
            this.dgvTandS.AllowUserToDeleteRows = false;
            this.dgvTandS.AllowUserToResizeColumns = false;
            this.dgvTandS.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTandS.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTandS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.NullValue = null;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTandS.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvTandS.Location = new System.Drawing.Point(0, 2);
            this.dgvTandS.Name = "dgvTandS";
            this.dgvTandS.ReadOnly = true;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTandS.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvTandS.RowHeadersVisible = false;
            this.dgvTandS.RowTemplate.Height = 21;
            this.dgvTandS.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvTandS.Size = new System.Drawing.Size(269, 373);
            this.dgvTandS.TabIndex = 94;
            // 
            // formTandS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(271, 373);
            this.Controls.Add(this.dgvTandS);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formTandS";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Time & sales";
            this.Load += new System.EventHandler(this.formTandS_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbxAnalizeMode.ResumeLayout(false);
            this.gbxAnalizeMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTandS)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Public, so other forms can set the mode text directly.
        /// </summary>
        public System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Button btnRecalc;
        private System.Windows.Forms.GroupBox gbxAnalizeMode;
        /// <summary>
        /// Its default "10" is read with int.Parse when trades are loaded, so it must stay an
        /// integer.
        /// </summary>
        private System.Windows.Forms.TextBox tbxSpeedUnit;
        /// <summary>
        /// Its text, "回" by default, is passed as the unit argument to AnaTandS.
        /// </summary>
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.RadioButton rdoNumber;
        private System.Windows.Forms.RadioButton rdoTime;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// Read-only with no user-added rows, so it changes only when code inserts rows.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvTandS;
    }
}
