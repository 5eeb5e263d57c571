namespace bralaVel
{
    partial class frmUpdateScreen
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnEvet;
        private System.Windows.Forms.Button btnHayir;
        public System.Windows.Forms.Label lblAnaDurum;
        public System.Windows.Forms.Label lblDurum;
        private System.Windows.Forms.CheckBox chkGosterme;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Label lblDurumUst;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUpdateScreen));
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkGosterme = new System.Windows.Forms.CheckBox();
            this.btnEvet = new System.Windows.Forms.Button();
            this.btnHayir = new System.Windows.Forms.Button();
            this.lblAnaDurum = new System.Windows.Forms.Label();
            this.lblDurumUst = new System.Windows.Forms.Label();
            this.lblDurum = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.chkGosterme);
            this.panel1.Controls.Add(this.btnEvet);
            this.panel1.Controls.Add(this.btnHayir);
            this.panel1.Controls.Add(this.lblAnaDurum);
            this.panel1.Controls.Add(this.lblDurumUst);
            this.panel1.Controls.Add(this.lblDurum);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.ForeColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(3, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(699, 171);
            this.panel1.TabIndex = 2;
            // 
            // chkGosterme
            // 
            this.chkGosterme.AutoSize = true;
            this.chkGosterme.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.chkGosterme.ForeColor = System.Drawing.Color.Black;
            this.chkGosterme.Location = new System.Drawing.Point(467, 101);
            this.chkGosterme.Name = "chkGosterme";
            this.chkGosterme.Size = new System.Drawing.Size(175, 18);
            this.chkGosterme.TabIndex = 3;
            this.chkGosterme.Text = "Bu ekranı birdaha gösterme";
            this.chkGosterme.UseVisualStyleBackColor = true;
            // 
            // btnEvet
            // 
            this.btnEvet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnEvet.ForeColor = System.Drawing.Color.Black;
            this.btnEvet.Location = new System.Drawing.Point(258, 95);
            this.btnEvet.Name = "btnEvet";
            this.btnEvet.Size = new System.Drawing.Size(88, 31);
            this.btnEvet.TabIndex = 2;
            this.btnEvet.Text = "Evet";
            this.btnEvet.UseVisualStyleBackColor = true;
            this.btnEvet.Click += new System.EventHandler(this.btnEvet_Click);
            // 
            // btnHayir
            // 
            this.btnHayir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnHayir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnHayir.ForeColor = System.Drawing.Color.Black;
            this.btnHayir.Location = new System.Drawing.Point(362, 95);
            this.btnHayir.Name = "btnHayir";
            this.btnHayir.Size = new System.Drawing.Size(88, 31);
            this.btnHayir.TabIndex = 1;
            this.btnHayir.Text = "Hayır";
            this.btnHayir.UseVisualStyleBackColor = true;
            this.btnHayir.Click += new System.EventHandler(this.btnHayir_Click);
            // 
            // lblAnaDurum
            // 
            this.lblAnaDurum.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblAnaDurum.ForeColor = System.Drawing.Color.Black;
            this.lblAnaDurum.Location = new System.Drawing.Point(113, 27);
            this.lblAnaDurum.Name = "lblAnaDurum";
            this.lblAnaDurum.Size = new System.Drawing.Size(553, 65);
            this.lblAnaDurum.TabIndex = 1;
            this.lblAnaDurum.Text = "Kaynak exe dosyanızı güncellemek istermisiniz? ";
            this.lblAnaDurum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDurumUst
            // 
            this.lblDurumUst.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblDurumUst.ForeColor = System.Drawing.Color.Black;
            this.lblDurumUst.Location = new System.Drawing.Point(113, 8);
            this.lblDurumUst.Name = "lblDurumUst";
            this.lblDurumUst.Size = new System.Drawing.Size(552, 19);
            this.lblDurumUst.TabIndex = 1;
            this.lblDurumUst.Text = "Kitabınıza güncellemeler bulundu.";
            this.lblDurumUst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDurum
            // 
            this.lblDurum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblDurum.ForeColor = System.Drawing.Color.Black;
            this.lblDurum.Location = new System.Drawing.Point(133, 129);
            this.lblDurum.Name = "lblDurum";
            this.lblDurum.Size = new System.Drawing.Size(544, 33);
            this.lblDurum.TabIndex = 1;
            this.lblDurum.Text = "Not: Hayır derseniz bilgisayarınızda güncel haliyle çalıştırmanızda sorun olmaz.";
            this.lblDurum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(6, 27);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 86);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // frmUpdateScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnHayir;
            this.ClientSize = new System.Drawing.Size(705, 173);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmUpdateScreen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AKKILLI TAHTA UYGULAMASI";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUpdateScreen_FormClosed);
            this.Load += new System.EventHandler(this.frmUpdateScreen_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
