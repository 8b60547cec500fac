namespace WELDEFEN.App.FixedCamSealerInspection
{
    partial class FormModelConfigurator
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormModelConfigurator));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ivCam1 = new Abeo.Controls.AdvancedImageView();
            this.ivCam2 = new Abeo.Controls.AdvancedImageView();
            this.ivModel = new Abeo.Controls.AdvancedImageView();
            this.flatPanel1 = new Abeo.Controls.FlatPanel();
            this.btOK = new Abeo.Controls.FlatButton();
            this.btCancel = new Abeo.Controls.FlatButton();
            this.flatLabel2 = new Abeo.Controls.FlatLabel();
            this.flatLabel3 = new Abeo.Controls.FlatLabel();
            this.flatLabel4 = new Abeo.Controls.FlatLabel();
            this.flatPanel5 = new Abeo.Controls.FlatPanel();
            this.btLoad1 = new Abeo.Controls.FlatButton();
            this.flatPanel4 = new Abeo.Controls.FlatPanel();
            this.btLoad2 = new Abeo.Controls.FlatButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pgrid_ROI = new Abeo.Controls.FlatPropertyGrid();
            this.pgrid_Detector = new Abeo.Controls.FlatPropertyGrid();
            this.flatPanel2 = new Abeo.Controls.FlatPanel();
            this.btClear = new Abeo.Controls.FlatButton();
            this.btRemove = new Abeo.Controls.FlatButton();
            this.btAdd = new Abeo.Controls.FlatButton();
            this.flatPanel3 = new Abeo.Controls.FlatPanel();
            this.cbbImages = new Abeo.Controls.FlatComboBox();
            this.flatLabel1 = new Abeo.Controls.FlatLabel();
            this.graph1 = new LotusAPI.Controls.Graph.GraphView();
            this.graph2 = new LotusAPI.Controls.Graph.GraphView();
            this.tableLayoutPanel1.SuspendLayout();
            this.flatPanel1.SuspendLayout();
            this.flatPanel5.SuspendLayout();
            this.flatPanel4.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flatPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.ivCam1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ivCam2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.ivModel, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.flatPanel1, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.flatLabel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flatLabel3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.flatLabel4, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.flatPanel5, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.flatPanel4, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 320);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1486, 448);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // ivCam1
            // 
            this.ivCam1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ivCam1.BackColor = System.Drawing.Color.FromArgb(0, 27, 37);
            this.ivCam1.DefaultInterpolation = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.ivCam1.EnableZoomPan = true;
            this.ivCam1.Font = new System.Drawing.Font("Consolas", 9F);
            this.ivCam1.ForeColor = System.Drawing.Color.Lime;
            this.ivCam1.Location = new System.Drawing.Point(0, 32);
            this.ivCam1.Margin = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.ivCam1.Name = "ivCam1";
            this.ivCam1.ShowPixelColor = true;
            this.ivCam1.Size = new System.Drawing.Size(494, 383);
            this.ivCam1.TabIndex = 0;
            this.ivCam1.ZoomPanModifierKey = System.Windows.Forms.Keys.None;
            this.ivCam1.MouseDown += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.ImgView_MouseDown);
            this.ivCam1.MouseUp += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.ImgView_MouseUp);
            this.ivCam1.MouseMove += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.ImgView_MouseMove);
            this.ivCam1.MouseDoubleClick += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.ImgView_MouseDoubleClick);
            this.ivCam1.MouseWheel += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.ImgView_MouseWheel);
            // 
            // ivCam2
            // 
            this.ivCam2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ivCam2.BackColor = System.Drawing.Color.FromArgb(0, 27, 37);
            this.ivCam2.DefaultInterpolation = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.ivCam2.EnableZoomPan = true;
            this.ivCam2.Font = new System.Drawing.Font("Consolas", 9F);
            this.ivCam2.ForeColor = System.Drawing.Color.Lime;
            this.ivCam2.Location = new System.Drawing.Point(495, 32);
            this.ivCam2.Margin = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.ivCam2.Name = "ivCam2";
            this.ivCam2.ShowPixelColor = true;
            this.ivCam2.Size = new System.Drawing.Size(494, 383);
            this.ivCam2.TabIndex = 0;
            this.ivCam2.ZoomPanModifierKey = System.Windows.Forms.Keys.None;
            this.ivCam2.MouseDown += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.ImgView_MouseDown);
            this.ivCam2.MouseUp += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.ImgView_MouseUp);
            this.ivCam2.MouseMove += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.ImgView_MouseMove);
            this.ivCam2.MouseDoubleClick += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.ImgView_MouseDoubleClick);
            this.ivCam2.MouseWheel += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.ImgView_MouseWheel);
            // 
            // ivModel
            // 
            this.ivModel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ivModel.BackColor = System.Drawing.Color.FromArgb(0, 27, 37);
            this.ivModel.DefaultInterpolation = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.ivModel.EnableZoomPan = true;
            this.ivModel.Font = new System.Drawing.Font("Consolas", 9F);
            this.ivModel.ForeColor = System.Drawing.Color.Lime;
            this.ivModel.Location = new System.Drawing.Point(990, 32);
            this.ivModel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.ivModel.Name = "ivModel";
            this.ivModel.ShowPixelColor = true;
            this.ivModel.Size = new System.Drawing.Size(496, 383);
            this.ivModel.TabIndex = 0;
            this.ivModel.ZoomPanModifierKey = System.Windows.Forms.Keys.None;
            this.ivModel.MouseDown += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.ImgView_MouseDown);
            this.ivModel.MouseUp += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.ImgView_MouseUp);
            this.ivModel.MouseMove += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.ImgView_MouseMove);
            this.ivModel.MouseDoubleClick += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.ImgView_MouseDoubleClick);
            this.ivModel.MouseWheel += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.ImgView_MouseWheel);
            // 
            // flatPanel1
            // 
            this.flatPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flatPanel1.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanel1.Controls.Add(this.btOK);
            this.flatPanel1.Controls.Add(this.btCancel);
            this.flatPanel1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatPanel1.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatPanel1.Location = new System.Drawing.Point(990, 416);
            this.flatPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flatPanel1.Name = "flatPanel1";
            this.flatPanel1.Size = new System.Drawing.Size(496, 32);
            this.flatPanel1.TabIndex = 0;
            this.flatPanel1.Theme = null;
            // 
            // btOK
            // 
            this.btOK.BackColor = System.Drawing.Color.Transparent;
            this.btOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btOK.FlatAppearance.BorderSize = 0;
            this.btOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.btOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOK.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btOK.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.btOK.Location = new System.Drawing.Point(311, 0);
            this.btOK.Margin = new System.Windows.Forms.Padding(0);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(92, 32);
            this.btOK.TabIndex = 4;
            this.btOK.Text = "✔OK";
            this.btOK.Theme = null;
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackColor = System.Drawing.Color.Transparent;
            this.btCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btCancel.FlatAppearance.BorderSize = 0;
            this.btCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.btCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCancel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btCancel.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.btCancel.Location = new System.Drawing.Point(403, 0);
            this.btCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(93, 32);
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "❌Cancel";
            this.btCancel.Theme = null;
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // flatLabel2
            // 
            this.flatLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flatLabel2.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatLabel2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatLabel2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.flatLabel2.ForeColor = System.Drawing.Color.FromArgb(0, 141, 212);
            this.flatLabel2.Location = new System.Drawing.Point(0, 0);
            this.flatLabel2.Margin = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.flatLabel2.Name = "flatLabel2";
            this.flatLabel2.Size = new System.Drawing.Size(494, 31);
            this.flatLabel2.TabIndex = 1;
            this.flatLabel2.Text = "CAMERA1";
            this.flatLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.flatLabel2.Theme = null;
            // 
            // flatLabel3
            // 
            this.flatLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flatLabel3.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatLabel3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatLabel3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.flatLabel3.ForeColor = System.Drawing.Color.FromArgb(0, 141, 212);
            this.flatLabel3.Location = new System.Drawing.Point(495, 0);
            this.flatLabel3.Margin = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.flatLabel3.Name = "flatLabel3";
            this.flatLabel3.Size = new System.Drawing.Size(494, 31);
            this.flatLabel3.TabIndex = 1;
            this.flatLabel3.Text = "CAMERA2";
            this.flatLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.flatLabel3.Theme = null;
            // 
            // flatLabel4
            // 
            this.flatLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flatLabel4.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatLabel4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatLabel4.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.flatLabel4.ForeColor = System.Drawing.Color.FromArgb(0, 141, 212);
            this.flatLabel4.Location = new System.Drawing.Point(990, 0);
            this.flatLabel4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.flatLabel4.Name = "flatLabel4";
            this.flatLabel4.Size = new System.Drawing.Size(496, 31);
            this.flatLabel4.TabIndex = 1;
            this.flatLabel4.Text = "MODEL";
            this.flatLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.flatLabel4.Theme = null;
            // 
            // flatPanel5
            // 
            this.flatPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flatPanel5.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanel5.Controls.Add(this.btLoad1);
            this.flatPanel5.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatPanel5.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatPanel5.Location = new System.Drawing.Point(0, 416);
            this.flatPanel5.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.flatPanel5.Name = "flatPanel5";
            this.flatPanel5.Size = new System.Drawing.Size(494, 32);
            this.flatPanel5.TabIndex = 0;
            this.flatPanel5.Theme = null;
            // 
            // btLoad1
            // 
            this.btLoad1.BackColor = System.Drawing.Color.Transparent;
            this.btLoad1.Dock = System.Windows.Forms.DockStyle.Left;
            this.btLoad1.FlatAppearance.BorderSize = 0;
            this.btLoad1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.btLoad1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btLoad1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLoad1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btLoad1.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.btLoad1.Location = new System.Drawing.Point(0, 0);
            this.btLoad1.Margin = new System.Windows.Forms.Padding(0);
            this.btLoad1.Name = "btLoad1";
            this.btLoad1.Size = new System.Drawing.Size(60, 32);
            this.btLoad1.TabIndex = 4;
            this.btLoad1.Text = "📂";
            this.btLoad1.Theme = null;
            this.btLoad1.UseVisualStyleBackColor = false;
            this.btLoad1.Click += new System.EventHandler(this.btLoad1_Click);
            // 
            // flatPanel4
            // 
            this.flatPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flatPanel4.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanel4.Controls.Add(this.btLoad2);
            this.flatPanel4.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatPanel4.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatPanel4.Location = new System.Drawing.Point(495, 416);
            this.flatPanel4.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.flatPanel4.Name = "flatPanel4";
            this.flatPanel4.Size = new System.Drawing.Size(494, 32);
            this.flatPanel4.TabIndex = 0;
            this.flatPanel4.Theme = null;
            // 
            // btLoad2
            // 
            this.btLoad2.BackColor = System.Drawing.Color.Transparent;
            this.btLoad2.Dock = System.Windows.Forms.DockStyle.Left;
            this.btLoad2.FlatAppearance.BorderSize = 0;
            this.btLoad2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.btLoad2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btLoad2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLoad2.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btLoad2.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.btLoad2.Location = new System.Drawing.Point(0, 0);
            this.btLoad2.Margin = new System.Windows.Forms.Padding(0);
            this.btLoad2.Name = "btLoad2";
            this.btLoad2.Size = new System.Drawing.Size(60, 32);
            this.btLoad2.TabIndex = 4;
            this.btLoad2.Text = "📂";
            this.btLoad2.Theme = null;
            this.btLoad2.UseVisualStyleBackColor = false;
            this.btLoad2.Click += new System.EventHandler(this.btLoad2_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.87923F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.12077F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 256F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 256F));
            this.tableLayoutPanel2.Controls.Add(this.pgrid_ROI, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.pgrid_Detector, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.graph1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.graph2, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 35);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1486, 285);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // pgrid_ROI
            // 
            this.pgrid_ROI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pgrid_ROI.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.pgrid_ROI.CategoryForeColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.pgrid_ROI.CategorySplitterColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.pgrid_ROI.CommandsActiveLinkColor = System.Drawing.Color.FromArgb(229, 59, 39);
            this.pgrid_ROI.CommandsBorderColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid_ROI.CommandsForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.pgrid_ROI.CommandsLinkColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.pgrid_ROI.DisabledItemForeColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.pgrid_ROI.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.pgrid_ROI.HelpBackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.pgrid_ROI.HelpBorderColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.pgrid_ROI.HelpForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.pgrid_ROI.HelpVisible = false;
            this.pgrid_ROI.LineColor = System.Drawing.Color.FromArgb(0, 54, 66);
            this.pgrid_ROI.Location = new System.Drawing.Point(1229, 0);
            this.pgrid_ROI.Margin = new System.Windows.Forms.Padding(0);
            this.pgrid_ROI.Name = "pgrid_ROI";
            this.pgrid_ROI.SelectedItemWithFocusBackColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.pgrid_ROI.SelectedItemWithFocusForeColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid_ROI.Size = new System.Drawing.Size(257, 284);
            this.pgrid_ROI.TabIndex = 1;
            this.pgrid_ROI.ToolbarVisible = false;
            this.pgrid_ROI.ViewBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid_ROI.ViewBorderColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid_ROI.ViewForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.pgrid_ROI.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgrid_Detector_PropertyValueChanged);
            // 
            // pgrid_Detector
            // 
            this.pgrid_Detector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pgrid_Detector.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.pgrid_Detector.CategoryForeColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.pgrid_Detector.CategorySplitterColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.pgrid_Detector.CommandsActiveLinkColor = System.Drawing.Color.FromArgb(229, 59, 39);
            this.pgrid_Detector.CommandsBorderColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid_Detector.CommandsForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.pgrid_Detector.CommandsLinkColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.pgrid_Detector.DisabledItemForeColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.pgrid_Detector.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.pgrid_Detector.HelpBackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.pgrid_Detector.HelpBorderColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.pgrid_Detector.HelpForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.pgrid_Detector.HelpVisible = false;
            this.pgrid_Detector.LineColor = System.Drawing.Color.FromArgb(0, 54, 66);
            this.pgrid_Detector.Location = new System.Drawing.Point(973, 0);
            this.pgrid_Detector.Margin = new System.Windows.Forms.Padding(0);
            this.pgrid_Detector.Name = "pgrid_Detector";
            this.pgrid_Detector.SelectedItemWithFocusBackColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.pgrid_Detector.SelectedItemWithFocusForeColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid_Detector.Size = new System.Drawing.Size(256, 284);
            this.pgrid_Detector.TabIndex = 1;
            this.pgrid_Detector.ToolbarVisible = false;
            this.pgrid_Detector.ViewBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid_Detector.ViewBorderColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid_Detector.ViewForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.pgrid_Detector.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgrid_Detector_PropertyValueChanged);
            // 
            // flatPanel2
            // 
            this.flatPanel2.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanel2.Controls.Add(this.btClear);
            this.flatPanel2.Controls.Add(this.btRemove);
            this.flatPanel2.Controls.Add(this.btAdd);
            this.flatPanel2.Controls.Add(this.flatPanel3);
            this.flatPanel2.Controls.Add(this.cbbImages);
            this.flatPanel2.Controls.Add(this.flatLabel1);
            this.flatPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatPanel2.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatPanel2.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatPanel2.Location = new System.Drawing.Point(0, 0);
            this.flatPanel2.Name = "flatPanel2";
            this.flatPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.flatPanel2.Size = new System.Drawing.Size(1486, 35);
            this.flatPanel2.TabIndex = 1;
            this.flatPanel2.Theme = null;
            // 
            // btClear
            // 
            this.btClear.BackColor = System.Drawing.Color.Transparent;
            this.btClear.Dock = System.Windows.Forms.DockStyle.Left;
            this.btClear.FlatAppearance.BorderSize = 0;
            this.btClear.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.btClear.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClear.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btClear.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.btClear.Location = new System.Drawing.Point(315, 3);
            this.btClear.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(30, 29);
            this.btClear.TabIndex = 7;
            this.btClear.Text = "🗑";
            this.btClear.Theme = null;
            this.btClear.UseVisualStyleBackColor = false;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // btRemove
            // 
            this.btRemove.BackColor = System.Drawing.Color.Transparent;
            this.btRemove.Dock = System.Windows.Forms.DockStyle.Left;
            this.btRemove.FlatAppearance.BorderSize = 0;
            this.btRemove.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.btRemove.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRemove.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btRemove.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.btRemove.Location = new System.Drawing.Point(285, 3);
            this.btRemove.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btRemove.Name = "btRemove";
            this.btRemove.Size = new System.Drawing.Size(30, 29);
            this.btRemove.TabIndex = 6;
            this.btRemove.Text = "➖";
            this.btRemove.Theme = null;
            this.btRemove.UseVisualStyleBackColor = false;
            this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
            // 
            // btAdd
            // 
            this.btAdd.BackColor = System.Drawing.Color.Transparent;
            this.btAdd.Dock = System.Windows.Forms.DockStyle.Left;
            this.btAdd.FlatAppearance.BorderSize = 0;
            this.btAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.btAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAdd.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btAdd.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.btAdd.Location = new System.Drawing.Point(255, 3);
            this.btAdd.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(30, 29);
            this.btAdd.TabIndex = 4;
            this.btAdd.Text = "➕";
            this.btAdd.Theme = null;
            this.btAdd.UseVisualStyleBackColor = false;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // flatPanel3
            // 
            this.flatPanel3.BackColor = System.Drawing.Color.Transparent;
            this.flatPanel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.flatPanel3.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatPanel3.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatPanel3.Location = new System.Drawing.Point(215, 3);
            this.flatPanel3.Name = "flatPanel3";
            this.flatPanel3.Size = new System.Drawing.Size(40, 29);
            this.flatPanel3.TabIndex = 5;
            this.flatPanel3.Theme = null;
            // 
            // cbbImages
            // 
            this.cbbImages.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.cbbImages.BorderColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.cbbImages.ButtonBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.cbbImages.ButtonForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.cbbImages.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbbImages.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbbImages.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.cbbImages.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.cbbImages.Location = new System.Drawing.Point(63, 3);
            this.cbbImages.Name = "cbbImages";
            this.cbbImages.Size = new System.Drawing.Size(152, 29);
            this.cbbImages.TabIndex = 0;
            this.cbbImages.SelectedIndexChanged += new System.EventHandler(this.cbbImages_SelectedIndexChanged);
            // 
            // flatLabel1
            // 
            this.flatLabel1.BackColor = System.Drawing.Color.Transparent;
            this.flatLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.flatLabel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatLabel1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatLabel1.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatLabel1.Location = new System.Drawing.Point(3, 3);
            this.flatLabel1.Name = "flatLabel1";
            this.flatLabel1.Size = new System.Drawing.Size(60, 29);
            this.flatLabel1.TabIndex = 1;
            this.flatLabel1.Text = "Timing";
            this.flatLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.flatLabel1.Theme = null;
            // 
            // graph1
            // 
            this.graph1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.graph1.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.graph1.BorderWidth = 1F;
            this.graph1.Color = System.Drawing.Color.FromArgb(239, 231, 212);
            this.graph1.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.graph1.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.graph1.LegendFont = new System.Drawing.Font("Arial", 12F);
            this.graph1.LegendLineLength = 50;
            this.graph1.LegendSpacingX = 20;
            this.graph1.LegendSpacingY = 6;
            this.graph1.Location = new System.Drawing.Point(0, 0);
            this.graph1.Margin = new System.Windows.Forms.Padding(0);
            this.graph1.Name = "graph1";
            this.graph1.ShowLegend = true;
            this.graph1.Size = new System.Drawing.Size(485, 284);
            this.graph1.TabIndex = 0;
            this.graph1.Text = "CAMERA1";
            this.graph1.TitleFont = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.graph1.Xaxis.Color = System.Drawing.Color.FromArgb(129, 148, 150);
            this.graph1.Xaxis.EnableGrid = true;
            this.graph1.Xaxis.FlipTextSide = false;
            this.graph1.Xaxis.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.graph1.Xaxis.GridColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.graph1.Xaxis.GridDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.graph1.Xaxis.GridLineWidth = 1F;
            this.graph1.Xaxis.LineWidth = 1F;
            this.graph1.Xaxis.Max = 1F;
            this.graph1.Xaxis.Min = -1F;
            this.graph1.Xaxis.MinorTickCount = 5;
            this.graph1.Xaxis.NumberFont = new System.Drawing.Font("Segoe UI", 12F);
            this.graph1.Xaxis.RotateText = false;
            this.graph1.Xaxis.Text = "X-Axis";
            this.graph1.Yaxis.Color = System.Drawing.Color.FromArgb(129, 148, 150);
            this.graph1.Yaxis.EnableGrid = true;
            this.graph1.Yaxis.FlipTextSide = true;
            this.graph1.Yaxis.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.graph1.Yaxis.GridColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.graph1.Yaxis.GridDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.graph1.Yaxis.GridLineWidth = 1F;
            this.graph1.Yaxis.LineWidth = 1F;
            this.graph1.Yaxis.Max = 1F;
            this.graph1.Yaxis.Min = -1F;
            this.graph1.Yaxis.MinorTickCount = 5;
            this.graph1.Yaxis.NumberFont = new System.Drawing.Font("Segoe UI", 12F);
            this.graph1.Yaxis.RotateText = true;
            this.graph1.Yaxis.Text = "Y-Axis";
            // 
            // graph2
            // 
            this.graph2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.graph2.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.graph2.BorderWidth = 1F;
            this.graph2.Color = System.Drawing.Color.FromArgb(239, 231, 212);
            this.graph2.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.graph2.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.graph2.LegendFont = new System.Drawing.Font("Arial", 12F);
            this.graph2.LegendLineLength = 50;
            this.graph2.LegendSpacingX = 20;
            this.graph2.LegendSpacingY = 6;
            this.graph2.Location = new System.Drawing.Point(485, 0);
            this.graph2.Margin = new System.Windows.Forms.Padding(0);
            this.graph2.Name = "graph2";
            this.graph2.ShowLegend = true;
            this.graph2.Size = new System.Drawing.Size(488, 284);
            this.graph2.TabIndex = 0;
            this.graph2.Text = "CAMERA2";
            this.graph2.TitleFont = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.graph2.Xaxis.Color = System.Drawing.Color.FromArgb(129, 148, 150);
            this.graph2.Xaxis.EnableGrid = true;
            this.graph2.Xaxis.FlipTextSide = false;
            this.graph2.Xaxis.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.graph2.Xaxis.GridColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.graph2.Xaxis.GridDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.graph2.Xaxis.GridLineWidth = 1F;
            this.graph2.Xaxis.LineWidth = 1F;
            this.graph2.Xaxis.Max = 1F;
            this.graph2.Xaxis.Min = -1F;
            this.graph2.Xaxis.MinorTickCount = 5;
            this.graph2.Xaxis.NumberFont = new System.Drawing.Font("Segoe UI", 12F);
            this.graph2.Xaxis.RotateText = false;
            this.graph2.Xaxis.Text = "X-Axis";
            this.graph2.Yaxis.Color = System.Drawing.Color.FromArgb(129, 148, 150);
            this.graph2.Yaxis.EnableGrid = true;
            this.graph2.Yaxis.FlipTextSide = true;
            this.graph2.Yaxis.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.graph2.Yaxis.GridColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.graph2.Yaxis.GridDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.graph2.Yaxis.GridLineWidth = 1F;
            this.graph2.Yaxis.LineWidth = 1F;
            this.graph2.Yaxis.Max = 1F;
            this.graph2.Yaxis.Min = -1F;
            this.graph2.Yaxis.MinorTickCount = 5;
            this.graph2.Yaxis.NumberFont = new System.Drawing.Font("Segoe UI", 12F);
            this.graph2.Yaxis.RotateText = true;
            this.graph2.Yaxis.Text = "Y-Axis";
            // 
            // FormModelConfigurator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.ClientSize = new System.Drawing.Size(1486, 768);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.flatPanel2);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FormModelConfigurator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormModelConfigurator";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormModelConfigurator_KeyUp);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flatPanel1.ResumeLayout(false);
            this.flatPanel5.ResumeLayout(false);
            this.flatPanel4.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.flatPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Abeo.Controls.FlatPanel flatPanel1;
        private Abeo.Controls.FlatPanel flatPanel2;
        private Abeo.Controls.FlatComboBox cbbImages;
        private Abeo.Controls.FlatLabel flatLabel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private LotusAPI.Controls.Graph.GraphView graph1;
        private Abeo.Controls.FlatPropertyGrid pgrid_Detector;
        private Abeo.Controls.FlatPropertyGrid pgrid_ROI;
        private Abeo.Controls.FlatButton btOK;
        private Abeo.Controls.FlatLabel flatLabel2;
        private Abeo.Controls.FlatLabel flatLabel3;
        private Abeo.Controls.FlatLabel flatLabel4;
        private LotusAPI.Controls.Graph.GraphView graph2;
        private Abeo.Controls.FlatButton btCancel;
        private Abeo.Controls.FlatButton btClear;
        private Abeo.Controls.FlatButton btRemove;
        private Abeo.Controls.FlatButton btAdd;
        private Abeo.Controls.FlatPanel flatPanel3;
        private Abeo.Controls.AdvancedImageView ivCam1;
        private Abeo.Controls.AdvancedImageView ivCam2;
        private Abeo.Controls.AdvancedImageView ivModel;
        private Abeo.Controls.FlatPanel flatPanel5;
        private Abeo.Controls.FlatButton btLoad1;
        private Abeo.Controls.FlatPanel flatPanel4;
        private Abeo.Controls.FlatButton btLoad2;
    }
}
