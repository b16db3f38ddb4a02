namespace Pelvenex.Controls
{
    partial class SerialPortConnector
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cbbPortNames = new System.Windows.Forms.ComboBox();
            this.cbbBauds = new System.Windows.Forms.ComboBox();
            this.btRefresh = new System.Windows.Forms.Button();
            this.btConnect = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Consolas", 11F);
            this.label1.Location = new System.Drawing.Point(6, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "Port";
            // 
            // cbbPortNames
            // 
            this.cbbPortNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbbPortNames.Font = new System.Drawing.Font("Consolas", 11F);
            this.cbbPortNames.FormattingEnabled = true;
            this.cbbPortNames.Location = new System.Drawing.Point(72, 11);
            this.cbbPortNames.Name = "cbbPortNames";
            this.cbbPortNames.Size = new System.Drawing.Size(192, 34);
            this.cbbPortNames.TabIndex = 1;
            this.cbbPortNames.DropDown += new System.EventHandler(this.cbbPortNames_DropDown);
            // 
            // cbbBauds
            // 
            this.cbbBauds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbbBauds.Font = new System.Drawing.Font("Consolas", 11F);
            this.cbbBauds.FormattingEnabled = true;
            this.cbbBauds.Items.AddRange(new object[] {
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200",
            "230400",
            "460800",
            "200000",
            "250000",
            "500000",
            "1000000"});
            this.cbbBauds.Location = new System.Drawing.Point(270, 11);
            this.cbbBauds.Name = "cbbBauds";
            this.cbbBauds.Size = new System.Drawing.Size(148, 34);
            this.cbbBauds.TabIndex = 1;
            // 
            // btRefresh
            // 
            this.btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRefresh.BackgroundImage = global::Pelvenex.Controls.Properties.Resources.Refresh_256;
            this.btRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btRefresh.Font = new System.Drawing.Font("Consolas", 11F);
            this.btRefresh.Location = new System.Drawing.Point(424, 9);
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(39, 37);
            this.btRefresh.TabIndex = 2;
            this.btRefresh.UseVisualStyleBackColor = true;
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // btConnect
            // 
            this.btConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btConnect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btConnect.Font = new System.Drawing.Font("Consolas", 11F);
            this.btConnect.Location = new System.Drawing.Point(469, 9);
            this.btConnect.Name = "btConnect";
            this.btConnect.Size = new System.Drawing.Size(160, 37);
            this.btConnect.TabIndex = 2;
            this.btConnect.Text = "Connect";
            this.btConnect.UseVisualStyleBackColor = true;
            this.btConnect.Click += new System.EventHandler(this.btConnect_Click);
            // 
            // SerialPortConnector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btRefresh);
            this.Controls.Add(this.btConnect);
            this.Controls.Add(this.cbbBauds);
            this.Controls.Add(this.cbbPortNames);
            this.Controls.Add(this.label1);
            this.Name = "SerialPortConnector";
            this.Size = new System.Drawing.Size(632, 56);
            this.Load += new System.EventHandler(this.SerialPortConnector_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbbPortNames;
        private System.Windows.Forms.ComboBox cbbBauds;
        private System.Windows.Forms.Button btConnect;
        private System.Windows.Forms.Button btRefresh;
    }
}
