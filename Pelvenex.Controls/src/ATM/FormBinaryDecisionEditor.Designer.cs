namespace Pelvenex.Controls.ATM
{
    partial class FormBinaryDecisionEditor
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

        private void InitializeComponent()
        {
            this.dgv_points = new System.Windows.Forms.DataGridView();
            this.dgv_decision = new System.Windows.Forms.DataGridView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bt_LoadPoints = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btExportJson = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.bt_ExportToNode = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_ModelName = new System.Windows.Forms.TextBox();
            this.bt_ImportNode = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_points)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_decision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv_points
            // 
            this.dgv_points.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_points.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_points.Location = new System.Drawing.Point(4, 22);
            this.dgv_points.Margin = new System.Windows.Forms.Padding(4);
            this.dgv_points.Name = "dgv_points";
            this.dgv_points.Size = new System.Drawing.Size(344, 267);
            this.dgv_points.TabIndex = 0;
            // 
            // dgv_decision
            // 
            this.dgv_decision.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_decision.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_decision.Location = new System.Drawing.Point(4, 22);
            this.dgv_decision.Margin = new System.Windows.Forms.Padding(4);
            this.dgv_decision.Name = "dgv_decision";
            this.dgv_decision.Size = new System.Drawing.Size(365, 267);
            this.dgv_decision.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(16, 49);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer1.Size = new System.Drawing.Size(730, 293);
            this.splitContainer1.SplitterDistance = 352;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 2;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgv_points);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(352, 293);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sphere ROI";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgv_decision);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(373, 293);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Decision Map";
            // 
            // bt_LoadPoints
            // 
            this.bt_LoadPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_LoadPoints.Location = new System.Drawing.Point(20, 355);
            this.bt_LoadPoints.Margin = new System.Windows.Forms.Padding(4);
            this.bt_LoadPoints.Name = "bt_LoadPoints";
            this.bt_LoadPoints.Size = new System.Drawing.Size(136, 54);
            this.bt_LoadPoints.TabIndex = 3;
            this.bt_LoadPoints.Text = "Load points";
            this.bt_LoadPoints.UseVisualStyleBackColor = true;
            this.bt_LoadPoints.Click += new System.EventHandler(this.bt_LoadPoints_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btExportJson
            // 
            this.btExportJson.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btExportJson.Location = new System.Drawing.Point(307, 355);
            this.btExportJson.Margin = new System.Windows.Forms.Padding(4);
            this.btExportJson.Name = "btExportJson";
            this.btExportJson.Size = new System.Drawing.Size(135, 54);
            this.btExportJson.TabIndex = 4;
            this.btExportJson.Text = "Export ";
            this.btExportJson.UseVisualStyleBackColor = true;
            this.btExportJson.Click += new System.EventHandler(this.btExportJson_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(164, 355);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(135, 54);
            this.button1.TabIndex = 4;
            this.button1.Text = "Import";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btImportJson_Click);
            // 
            // bt_ExportToNode
            // 
            this.bt_ExportToNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_ExportToNode.Location = new System.Drawing.Point(600, 355);
            this.bt_ExportToNode.Name = "bt_ExportToNode";
            this.bt_ExportToNode.Size = new System.Drawing.Size(145, 54);
            this.bt_ExportToNode.TabIndex = 5;
            this.bt_ExportToNode.Text = "Export To Node";
            this.bt_ExportToNode.UseVisualStyleBackColor = true;
            this.bt_ExportToNode.Click += new System.EventHandler(this.bt_ExportToNode_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 18);
            this.label1.TabIndex = 6;
            this.label1.Text = "Model name";
            // 
            // tb_ModelName
            // 
            this.tb_ModelName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_ModelName.Location = new System.Drawing.Point(111, 9);
            this.tb_ModelName.Name = "tb_ModelName";
            this.tb_ModelName.Size = new System.Drawing.Size(635, 25);
            this.tb_ModelName.TabIndex = 7;
            // 
            // bt_ImportNode
            // 
            this.bt_ImportNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_ImportNode.Location = new System.Drawing.Point(449, 355);
            this.bt_ImportNode.Name = "bt_ImportNode";
            this.bt_ImportNode.Size = new System.Drawing.Size(145, 54);
            this.bt_ImportNode.TabIndex = 5;
            this.bt_ImportNode.Text = "Import From Node";
            this.bt_ImportNode.UseVisualStyleBackColor = true;
            this.bt_ImportNode.Click += new System.EventHandler(this.bt_ImportNode_Click);
            // 
            // FormBinaryDecisionEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 420);
            this.Controls.Add(this.tb_ModelName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bt_ImportNode);
            this.Controls.Add(this.bt_ExportToNode);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btExportJson);
            this.Controls.Add(this.bt_LoadPoints);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Consolas", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormBinaryDecisionEditor";
            this.Text = "Binary Decision Editor";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_points)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_decision)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgv_points;
        private System.Windows.Forms.DataGridView dgv_decision;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button bt_LoadPoints;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btExportJson;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button bt_ExportToNode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_ModelName;
        private System.Windows.Forms.Button bt_ImportNode;
    }
}
