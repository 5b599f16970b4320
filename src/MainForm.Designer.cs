namespace RenreTor
{
	partial class MainForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtInfos = new System.Windows.Forms.TextBox();
			this.btnDownload = new System.Windows.Forms.Button();
			this.btnRunObnelioCalc = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbtnFrancais = new System.Windows.Forms.RadioButton();
			this.rbtnItalien = new System.Windows.Forms.RadioButton();
			this.chkNoProxy = new System.Windows.Forms.CheckBox();
			this.tmTimer = new System.Windows.Forms.Timer(this.components);
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtInfos
			// 
			this.txtInfos.Location = new System.Drawing.Point(12, 100);
			this.txtInfos.Multiline = true;
			this.txtInfos.Name = "txtInfos";
			this.txtInfos.ReadOnly = true;
			this.txtInfos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtInfos.Size = new System.Drawing.Size(260, 133);
			this.txtInfos.TabIndex = 1;
			// 
			// btnDownload
			// 
			this.btnDownload.Location = new System.Drawing.Point(11, 38);
			this.btnDownload.Name = "btnDownload";
			this.btnDownload.Size = new System.Drawing.Size(260, 25);
			this.btnDownload.TabIndex = 2;
			this.btnDownload.Text = "Télécharger la mise à jour";
			this.btnDownload.UseVisualStyleBackColor = true;
			this.btnDownload.Click += new System.EventHandler(this.OnBtnDownloadClick);
			// 
			// btnRunObnelioCalc
			// 
			this.btnRunObnelioCalc.Location = new System.Drawing.Point(12, 69);
			this.btnRunObnelioCalc.Name = "btnRunObnelioCalc";
			this.btnRunObnelioCalc.Size = new System.Drawing.Size(260, 25);
			this.btnRunObnelioCalc.TabIndex = 3;
			this.btnRunObnelioCalc.Text = "ObnelioCalc";
			this.btnRunObnelioCalc.UseVisualStyleBackColor = true;
			this.btnRunObnelioCalc.Click += new System.EventHandler(this.OnBtnRunObnelioCalcClick);
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(11, 239);
			this.progressBar.Maximum = 10;
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(259, 10);
			this.progressBar.Step = 1;
			this.progressBar.TabIndex = 4;
			this.progressBar.Visible = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbtnFrancais);
			this.groupBox1.Controls.Add(this.rbtnItalien);
			this.groupBox1.Location = new System.Drawing.Point(12, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(116, 29);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			// 
			// rbtnFrancais
			// 
			this.rbtnFrancais.Location = new System.Drawing.Point(64, 7);
			this.rbtnFrancais.Name = "rbtnFrancais";
			this.rbtnFrancais.Size = new System.Drawing.Size(40, 19);
			this.rbtnFrancais.TabIndex = 1;
			this.rbtnFrancais.TabStop = true;
			this.rbtnFrancais.Text = "FR";
			this.rbtnFrancais.UseVisualStyleBackColor = true;
			// 
			// rbtnItalien
			// 
			this.rbtnItalien.Location = new System.Drawing.Point(20, 7);
			this.rbtnItalien.Name = "rbtnItalien";
			this.rbtnItalien.Size = new System.Drawing.Size(40, 19);
			this.rbtnItalien.TabIndex = 0;
			this.rbtnItalien.TabStop = true;
			this.rbtnItalien.Text = "IT";
			this.rbtnItalien.UseVisualStyleBackColor = true;
			this.rbtnItalien.CheckedChanged += new System.EventHandler(this.OnRbtnItalienCheckedChanged);
			// 
			// chkNoProxy
			// 
			this.chkNoProxy.Location = new System.Drawing.Point(198, 8);
			this.chkNoProxy.Name = "chkNoProxy";
			this.chkNoProxy.Size = new System.Drawing.Size(73, 24);
			this.chkNoProxy.TabIndex = 6;
			this.chkNoProxy.Text = "No proxy";
			this.chkNoProxy.UseVisualStyleBackColor = true;
			// 
			// tmTimer
			// 
			this.tmTimer.Interval = 1000;
			this.tmTimer.Tick += new System.EventHandler(this.TmTimerTick);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 257);
			this.Controls.Add(this.chkNoProxy);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.btnRunObnelioCalc);
			this.Controls.Add(this.btnDownload);
			this.Controls.Add(this.txtInfos);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MainForm";
			this.Text = "RenreTor";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
			
		}
		private System.Windows.Forms.Timer tmTimer;
		private System.Windows.Forms.CheckBox chkNoProxy;
		private System.Windows.Forms.RadioButton rbtnItalien;
		private System.Windows.Forms.RadioButton rbtnFrancais;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Button btnRunObnelioCalc;
		private System.Windows.Forms.Button btnDownload;
		private System.Windows.Forms.TextBox txtInfos;
	}
}
