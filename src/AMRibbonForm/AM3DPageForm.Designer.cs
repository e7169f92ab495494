namespace GeologyVisual3D.AMRibbonForm
{
    partial class AM3DPageForm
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
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.importGeologyPrototypeButton = new DevExpress.XtraBars.BarButtonItem();
            this.AddGeologyPrototypeButton = new DevExpress.XtraBars.BarButtonItem();
            this.prototypeTranslateButton = new DevExpress.XtraBars.BarButtonItem();
            this.upDownRollButton = new DevExpress.XtraBars.BarButtonItem();
            this.zoomInOutButton = new DevExpress.XtraBars.BarButtonItem();
            this.leftRightRollButton = new DevExpress.XtraBars.BarButtonItem();
            this.localSmoothButton = new DevExpress.XtraBars.BarButtonItem();
            this.meshEditButton = new DevExpress.XtraBars.BarButtonItem();
            this.localUpliftButton = new DevExpress.XtraBars.BarButtonItem();
            this.localDepressButton = new DevExpress.XtraBars.BarButtonItem();
            this.domainSwitchEdit = new DevExpress.XtraBars.BarEditItem();
            this.domainSwitchComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.zAxisZoomRatioEdit = new DevExpress.XtraBars.BarEditItem();
            this.zAxisZoomRatioComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.clearViewButton = new DevExpress.XtraBars.BarButtonItem();
            this.orthogonalViewButton = new DevExpress.XtraBars.BarButtonItem();
            this.allPictureShowButton = new DevExpress.XtraBars.BarButtonItem();
            this.axisShowCheck = new DevExpress.XtraBars.BarCheckItem();
            this.colorBarCheck = new DevExpress.XtraBars.BarCheckItem();
            this.compassCheck = new DevExpress.XtraBars.BarCheckItem();
            this.exportPictureButton = new DevExpress.XtraBars.BarButtonItem();
            this.SetDefaultViewBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.GoToBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ViewBarSubItem = new DevExpress.XtraBars.BarSubItem();
            this.ViewFromAboveBarCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.ViewFromBelowBarCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.ViewFromEastBarCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.ViewFromWestBarCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.ViewFromSouthBarCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.ViewFromNorthBarCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.windowSettingBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyBitmapBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.chk_surfaceFlatten = new DevExpress.XtraBars.BarCheckItem();
            this.btn_setSurfaceFlatten = new DevExpress.XtraBars.BarButtonItem();
            this.cbx_InterpretationSurface = new DevExpress.XtraBars.BarEditItem();
            this.InterpretationSurfaceItems = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.DisplaySettingBarSubItem = new DevExpress.XtraBars.BarSubItem();
            this.ColorBarSettingBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.CompassSettingBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.AxisSettingBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageCategory1 = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup2 = new DevExpress.XtraBars.BarButtonGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonGroup3 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup4 = new DevExpress.XtraBars.BarButtonGroup();
            this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.panelMain = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.domainSwitchComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zAxisZoomRatioComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InterpretationSurfaceItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            // 
            // 
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.importGeologyPrototypeButton,
            this.AddGeologyPrototypeButton,
            this.prototypeTranslateButton,
            this.upDownRollButton,
            this.zoomInOutButton,
            this.leftRightRollButton,
            this.localSmoothButton,
            this.meshEditButton,
            this.localUpliftButton,
            this.localDepressButton,
            this.domainSwitchEdit,
            this.zAxisZoomRatioEdit,
            this.clearViewButton,
            this.orthogonalViewButton,
            this.allPictureShowButton,
            this.axisShowCheck,
            this.colorBarCheck,
            this.compassCheck,
            this.exportPictureButton,
            this.SetDefaultViewBarButtonItem,
            this.GoToBarButtonItem,
            this.ViewBarSubItem,
            this.ViewFromAboveBarCheckItem,
            this.ViewFromBelowBarCheckItem,
            this.ViewFromEastBarCheckItem,
            this.ViewFromWestBarCheckItem,
            this.ViewFromSouthBarCheckItem,
            this.ViewFromNorthBarCheckItem,
            this.windowSettingBarButtonItem,
            this.copyBitmapBarButtonItem,
            this.chk_surfaceFlatten,
            this.btn_setSurfaceFlatten,
            this.cbx_InterpretationSurface,
            this.DisplaySettingBarSubItem,
            this.ColorBarSettingBarButtonItem,
            this.CompassSettingBarButtonItem,
            this.AxisSettingBarButtonItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 44;
            this.ribbon.Name = "ribbon";
            this.ribbon.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.ribbonPageCategory1});
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.domainSwitchComboBox,
            this.zAxisZoomRatioComboBox,
            this.repositoryItemComboBox1,
            this.repositoryItemComboBox2,
            this.InterpretationSurfaceItems});
            this.ribbon.Size = new System.Drawing.Size(1303, 147);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            // 
            // importGeologyPrototypeButton
            // 
            this.importGeologyPrototypeButton.Caption = "导入地质原型";
            this.importGeologyPrototypeButton.Id = 1;
            this.importGeologyPrototypeButton.Name = "importGeologyPrototypeButton";
            this.importGeologyPrototypeButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // AddGeologyPrototypeButton
            // 
            this.AddGeologyPrototypeButton.Caption = "添加地质原型";
            this.AddGeologyPrototypeButton.Id = 2;
            this.AddGeologyPrototypeButton.Name = "AddGeologyPrototypeButton";
            this.AddGeologyPrototypeButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // prototypeTranslateButton
            // 
            this.prototypeTranslateButton.Caption = "原型平移";
            this.prototypeTranslateButton.Id = 3;
            this.prototypeTranslateButton.Name = "prototypeTranslateButton";
            // 
            // upDownRollButton
            // 
            this.upDownRollButton.Caption = "上下翻转";
            this.upDownRollButton.Id = 4;
            this.upDownRollButton.Name = "upDownRollButton";
            // 
            // zoomInOutButton
            // 
            this.zoomInOutButton.Caption = "放大/缩小";
            this.zoomInOutButton.Id = 5;
            this.zoomInOutButton.Name = "zoomInOutButton";
            // 
            // leftRightRollButton
            // 
            this.leftRightRollButton.Caption = "左右翻转";
            this.leftRightRollButton.Id = 6;
            this.leftRightRollButton.Name = "leftRightRollButton";
            // 
            // localSmoothButton
            // 
            this.localSmoothButton.Caption = "局部平滑";
            this.localSmoothButton.Id = 7;
            this.localSmoothButton.Name = "localSmoothButton";
            // 
            // meshEditButton
            // 
            this.meshEditButton.Caption = "面的编辑";
            this.meshEditButton.Id = 8;
            this.meshEditButton.Name = "meshEditButton";
            // 
            // localUpliftButton
            // 
            this.localUpliftButton.Caption = "局部抬升";
            this.localUpliftButton.Id = 9;
            this.localUpliftButton.Name = "localUpliftButton";
            // 
            // localDepressButton
            // 
            this.localDepressButton.Caption = "局部降低";
            this.localDepressButton.Id = 10;
            this.localDepressButton.Name = "localDepressButton";
            // 
            // domainSwitchEdit
            // 
            this.domainSwitchEdit.Edit = this.domainSwitchComboBox;
            this.domainSwitchEdit.EditWidth = 60;
            this.domainSwitchEdit.Id = 11;
            this.domainSwitchEdit.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._00_公共_深度类型;
            this.domainSwitchEdit.Name = "domainSwitchEdit";
            this.domainSwitchEdit.EditValueChanged += new System.EventHandler(this.domainSwitchEdit_EditValueChanged);
            // 
            // domainSwitchComboBox
            // 
            this.domainSwitchComboBox.AutoHeight = false;
            this.domainSwitchComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.domainSwitchComboBox.Items.AddRange(new object[] {
            "TVD",
            "TWT",
            "ANY"});
            this.domainSwitchComboBox.Name = "domainSwitchComboBox";
            this.domainSwitchComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // zAxisZoomRatioEdit
            // 
            this.zAxisZoomRatioEdit.Edit = this.zAxisZoomRatioComboBox;
            this.zAxisZoomRatioEdit.EditWidth = 60;
            this.zAxisZoomRatioEdit.Id = 12;
            this.zAxisZoomRatioEdit.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._00_公共_比例尺;
            this.zAxisZoomRatioEdit.Name = "zAxisZoomRatioEdit";
            this.zAxisZoomRatioEdit.EditValueChanged += new System.EventHandler(this.zAxisZoomRatioEdit_EditValueChanged);
            // 
            // zAxisZoomRatioComboBox
            // 
            this.zAxisZoomRatioComboBox.AutoHeight = false;
            this.zAxisZoomRatioComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.zAxisZoomRatioComboBox.Items.AddRange(new object[] {
            "0.1",
            "0.2",
            "0.5",
            "1",
            "2",
            "3",
            "4",
            "5",
            "10",
            "15",
            "20",
            "25",
            "50",
            "100",
            "200",
            "500"});
            this.zAxisZoomRatioComboBox.Name = "zAxisZoomRatioComboBox";
            this.zAxisZoomRatioComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // clearViewButton
            // 
            this.clearViewButton.Caption = "清空视图";
            this.clearViewButton.Id = 13;
            this.clearViewButton.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._00_公共_清空视图;
            this.clearViewButton.Name = "clearViewButton";
            this.clearViewButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.clearViewButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearViewButton_ItemClick);
            // 
            // orthogonalViewButton
            // 
            this.orthogonalViewButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.orthogonalViewButton.Caption = "正交视图";
            this.orthogonalViewButton.Id = 14;
            this.orthogonalViewButton.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._06_3D2D_正交视图;
            this.orthogonalViewButton.Name = "orthogonalViewButton";
            this.orthogonalViewButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.orthogonalViewButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.orthogonalViewButton_ItemClick);
            // 
            // allPictureShowButton
            // 
            this.allPictureShowButton.Caption = "显示所有";
            this.allPictureShowButton.Id = 15;
            this.allPictureShowButton.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._00_公共_显示所有;
            this.allPictureShowButton.Name = "allPictureShowButton";
            this.allPictureShowButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.allPictureShowButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.allPictureShowButton_ItemClick);
            // 
            // axisShowCheck
            // 
            this.axisShowCheck.Caption = "坐标轴";
            this.axisShowCheck.Id = 16;
            this.axisShowCheck.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._00_公共_绘图辅助_坐标轴;
            this.axisShowCheck.Name = "axisShowCheck";
            this.axisShowCheck.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.axisShowCheck.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.axisShowCheck_CheckedChanged);
            // 
            // colorBarCheck
            // 
            this.colorBarCheck.Caption = "色标";
            this.colorBarCheck.Id = 17;
            this.colorBarCheck.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._00_公共_绘图辅助_色标;
            this.colorBarCheck.Name = "colorBarCheck";
            this.colorBarCheck.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.colorBarCheck.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.colorBarCheck_CheckedChanged);
            // 
            // compassCheck
            // 
            this.compassCheck.Caption = "罗盘";
            this.compassCheck.Id = 18;
            this.compassCheck.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._00_公共_绘图辅助_罗盘;
            this.compassCheck.Name = "compassCheck";
            this.compassCheck.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.compassCheck.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.compassCheck_CheckedChanged);
            // 
            // exportPictureButton
            // 
            this.exportPictureButton.Caption = "导出图片";
            this.exportPictureButton.Id = 19;
            this.exportPictureButton.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._00_公共_输出_导出图片;
            this.exportPictureButton.Name = "exportPictureButton";
            this.exportPictureButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.exportPictureButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportPictureButton_ItemClick);
            // 
            // SetDefaultViewBarButtonItem
            // 
            this.SetDefaultViewBarButtonItem.Caption = "设置默认视角";
            this.SetDefaultViewBarButtonItem.Id = 20;
            this.SetDefaultViewBarButtonItem.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._00_公共_设置默认视角;
            this.SetDefaultViewBarButtonItem.Name = "SetDefaultViewBarButtonItem";
            this.SetDefaultViewBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetDefaultViewBarButtonItem_ItemClick);
            // 
            // GoToBarButtonItem
            // 
            this.GoToBarButtonItem.Caption = "转到默认视角";
            this.GoToBarButtonItem.Id = 21;
            this.GoToBarButtonItem.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._00_公共_转到默认视角;
            this.GoToBarButtonItem.Name = "GoToBarButtonItem";
            this.GoToBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.GoToBarButtonItem_ItemClick);
            // 
            // ViewBarSubItem
            // 
            this.ViewBarSubItem.Caption = "视角";
            this.ViewBarSubItem.Id = 22;
            this.ViewBarSubItem.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources.最佳视角;
            this.ViewBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ViewFromAboveBarCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ViewFromBelowBarCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ViewFromEastBarCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ViewFromWestBarCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ViewFromSouthBarCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ViewFromNorthBarCheckItem)});
            this.ViewBarSubItem.Name = "ViewBarSubItem";
            this.ViewBarSubItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // ViewFromAboveBarCheckItem
            // 
            this.ViewFromAboveBarCheckItem.Caption = "从上看";
            this.ViewFromAboveBarCheckItem.Id = 23;
            this.ViewFromAboveBarCheckItem.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._06_3D2D_从上看16x16;
            this.ViewFromAboveBarCheckItem.Name = "ViewFromAboveBarCheckItem";
            this.ViewFromAboveBarCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewFromAboveBarCheckItem_ItemClick);
            // 
            // ViewFromBelowBarCheckItem
            // 
            this.ViewFromBelowBarCheckItem.Caption = "从下看";
            this.ViewFromBelowBarCheckItem.Id = 24;
            this.ViewFromBelowBarCheckItem.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._06_3D2D_从下看16x16;
            this.ViewFromBelowBarCheckItem.Name = "ViewFromBelowBarCheckItem";
            this.ViewFromBelowBarCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewFromBelowBarCheckItem_ItemClick);
            // 
            // ViewFromEastBarCheckItem
            // 
            this.ViewFromEastBarCheckItem.Caption = "从东看";
            this.ViewFromEastBarCheckItem.Id = 25;
            this.ViewFromEastBarCheckItem.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._06_3D2D_从东看16x16;
            this.ViewFromEastBarCheckItem.Name = "ViewFromEastBarCheckItem";
            this.ViewFromEastBarCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewFromEastBarCheckItem_ItemClick);
            // 
            // ViewFromWestBarCheckItem
            // 
            this.ViewFromWestBarCheckItem.Caption = "从西看";
            this.ViewFromWestBarCheckItem.Id = 26;
            this.ViewFromWestBarCheckItem.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._06_3D2D_从西看16x16;
            this.ViewFromWestBarCheckItem.Name = "ViewFromWestBarCheckItem";
            this.ViewFromWestBarCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewFromWestBarCheckItem_ItemClick);
            // 
            // ViewFromSouthBarCheckItem
            // 
            this.ViewFromSouthBarCheckItem.Caption = "从南看";
            this.ViewFromSouthBarCheckItem.Id = 27;
            this.ViewFromSouthBarCheckItem.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._06_3D2D_从南看16x16;
            this.ViewFromSouthBarCheckItem.Name = "ViewFromSouthBarCheckItem";
            this.ViewFromSouthBarCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewFromSouthBarCheckItem_ItemClick);
            // 
            // ViewFromNorthBarCheckItem
            // 
            this.ViewFromNorthBarCheckItem.Caption = "从北看";
            this.ViewFromNorthBarCheckItem.Id = 28;
            this.ViewFromNorthBarCheckItem.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._06_3D2D_从北看16x16;
            this.ViewFromNorthBarCheckItem.Name = "ViewFromNorthBarCheckItem";
            this.ViewFromNorthBarCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewFromNorthBarCheckItem_ItemClick);
            // 
            // windowSettingBarButtonItem
            // 
            this.windowSettingBarButtonItem.Caption = "窗口设置";
            this.windowSettingBarButtonItem.Id = 33;
            this.windowSettingBarButtonItem.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._00_公共_窗口设置;
            this.windowSettingBarButtonItem.Name = "windowSettingBarButtonItem";
            this.windowSettingBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.windowSettingBarButtonItem_ItemClick);
            // 
            // copyBitmapBarButtonItem
            // 
            this.copyBitmapBarButtonItem.Caption = "复制位图";
            this.copyBitmapBarButtonItem.Id = 34;
            this.copyBitmapBarButtonItem.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._00_公共_输出_复制位图;
            this.copyBitmapBarButtonItem.Name = "copyBitmapBarButtonItem";
            this.copyBitmapBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.copyBitmapBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.copyBitmapBarButtonItem_ItemClick);
            // 
            // chk_surfaceFlatten
            // 
            this.chk_surfaceFlatten.Caption = "层面拉平";
            this.chk_surfaceFlatten.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.chk_surfaceFlatten.Id = 35;
            this.chk_surfaceFlatten.Name = "chk_surfaceFlatten";
            // 
            // btn_setSurfaceFlatten
            // 
            this.btn_setSurfaceFlatten.Caption = "拉平设置";
            this.btn_setSurfaceFlatten.Id = 36;
            this.btn_setSurfaceFlatten.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources.SurfaceFlatten;
            this.btn_setSurfaceFlatten.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btn_setSurfaceFlatten.Name = "btn_setSurfaceFlatten";
            // 
            // cbx_InterpretationSurface
            // 
            this.cbx_InterpretationSurface.Edit = this.InterpretationSurfaceItems;
            this.cbx_InterpretationSurface.EditWidth = 80;
            this.cbx_InterpretationSurface.Enabled = false;
            this.cbx_InterpretationSurface.Id = 38;
            this.cbx_InterpretationSurface.Name = "cbx_InterpretationSurface";
            // 
            // InterpretationSurfaceItems
            // 
            this.InterpretationSurfaceItems.AutoHeight = false;
            this.InterpretationSurfaceItems.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.InterpretationSurfaceItems.Name = "InterpretationSurfaceItems";
            // 
            // DisplaySettingBarSubItem
            // 
            this.DisplaySettingBarSubItem.Caption = "设置";
            this.DisplaySettingBarSubItem.Id = 39;
            this.DisplaySettingBarSubItem.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._00_公共_绘图辅助_设置;
            this.DisplaySettingBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ColorBarSettingBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.CompassSettingBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.AxisSettingBarButtonItem)});
            this.DisplaySettingBarSubItem.Name = "DisplaySettingBarSubItem";
            this.DisplaySettingBarSubItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // ColorBarSettingBarButtonItem
            // 
            this.ColorBarSettingBarButtonItem.Caption = "色标设置";
            this.ColorBarSettingBarButtonItem.Id = 40;
            this.ColorBarSettingBarButtonItem.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources.设置_色标设置;
            this.ColorBarSettingBarButtonItem.Name = "ColorBarSettingBarButtonItem";
            // 
            // CompassSettingBarButtonItem
            // 
            this.CompassSettingBarButtonItem.Caption = "罗盘设置";
            this.CompassSettingBarButtonItem.Id = 41;
            this.CompassSettingBarButtonItem.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources._00_公共_设置_罗盘设置;
            this.CompassSettingBarButtonItem.Name = "CompassSettingBarButtonItem";
            this.CompassSettingBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // AxisSettingBarButtonItem
            // 
            this.AxisSettingBarButtonItem.Caption = "坐标轴设置";
            this.AxisSettingBarButtonItem.Id = 42;
            this.AxisSettingBarButtonItem.ImageOptions.Image = global::GeologyVisual3D.Properties.Resources.设置_坐标轴设置;
            this.AxisSettingBarButtonItem.Name = "AxisSettingBarButtonItem";
            this.AxisSettingBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AxisSettingBarButtonItem_ItemClick);
            // 
            // ribbonPageCategory1
            // 
            this.ribbonPageCategory1.Name = "ribbonPageCategory1";
            this.ribbonPageCategory1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonPageCategory1.Text = "Window3D";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup3,
            this.ribbonPageGroup8,
            this.ribbonPageGroup4,
            this.ribbonPageGroup7,
            this.ribbonPageGroup6,
            this.ribbonPageGroup5});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "3D";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.importGeologyPrototypeButton);
            this.ribbonPageGroup1.ItemLinks.Add(this.AddGeologyPrototypeButton);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "地质原型";
            this.ribbonPageGroup1.Visible = false;
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonGroup1);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonGroup2);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "原型调整";
            this.ribbonPageGroup2.Visible = false;
            // 
            // barButtonGroup1
            // 
            this.barButtonGroup1.Caption = "barButtonGroup1";
            this.barButtonGroup1.Id = 20;
            this.barButtonGroup1.ItemLinks.Add(this.prototypeTranslateButton);
            this.barButtonGroup1.ItemLinks.Add(this.zoomInOutButton);
            this.barButtonGroup1.Name = "barButtonGroup1";
            // 
            // barButtonGroup2
            // 
            this.barButtonGroup2.Caption = "barButtonGroup2";
            this.barButtonGroup2.Id = 21;
            this.barButtonGroup2.ItemLinks.Add(this.upDownRollButton);
            this.barButtonGroup2.ItemLinks.Add(this.leftRightRollButton);
            this.barButtonGroup2.Name = "barButtonGroup2";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonGroup3);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonGroup4);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "原型编辑";
            this.ribbonPageGroup3.Visible = false;
            // 
            // barButtonGroup3
            // 
            this.barButtonGroup3.Caption = "barButtonGroup3";
            this.barButtonGroup3.Id = 22;
            this.barButtonGroup3.ItemLinks.Add(this.localSmoothButton);
            this.barButtonGroup3.ItemLinks.Add(this.localUpliftButton);
            this.barButtonGroup3.Name = "barButtonGroup3";
            // 
            // barButtonGroup4
            // 
            this.barButtonGroup4.Caption = "barButtonGroup4";
            this.barButtonGroup4.Id = 23;
            this.barButtonGroup4.ItemLinks.Add(this.meshEditButton);
            this.barButtonGroup4.ItemLinks.Add(this.localDepressButton);
            this.barButtonGroup4.Name = "barButtonGroup4";
            // 
            // ribbonPageGroup8
            // 
            this.ribbonPageGroup8.ItemLinks.Add(this.chk_surfaceFlatten);
            this.ribbonPageGroup8.ItemLinks.Add(this.btn_setSurfaceFlatten);
            this.ribbonPageGroup8.Name = "ribbonPageGroup8";
            this.ribbonPageGroup8.ShowCaptionButton = false;
            this.ribbonPageGroup8.Text = "拉平";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.domainSwitchEdit);
            this.ribbonPageGroup4.ItemLinks.Add(this.zAxisZoomRatioEdit);
            this.ribbonPageGroup4.ItemLinks.Add(this.windowSettingBarButtonItem);
            this.ribbonPageGroup4.ItemLinks.Add(this.allPictureShowButton);
            this.ribbonPageGroup4.ItemLinks.Add(this.SetDefaultViewBarButtonItem);
            this.ribbonPageGroup4.ItemLinks.Add(this.GoToBarButtonItem);
            this.ribbonPageGroup4.ItemLinks.Add(this.ViewBarSubItem);
            this.ribbonPageGroup4.ItemLinks.Add(this.orthogonalViewButton);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.ShowCaptionButton = false;
            this.ribbonPageGroup4.Text = "窗口";
            // 
            // ribbonPageGroup7
            // 
            this.ribbonPageGroup7.ItemLinks.Add(this.clearViewButton);
            this.ribbonPageGroup7.Name = "ribbonPageGroup7";
            this.ribbonPageGroup7.ShowCaptionButton = false;
            this.ribbonPageGroup7.Text = "可视化";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.colorBarCheck);
            this.ribbonPageGroup6.ItemLinks.Add(this.axisShowCheck);
            this.ribbonPageGroup6.ItemLinks.Add(this.compassCheck);
            this.ribbonPageGroup6.ItemLinks.Add(this.DisplaySettingBarSubItem);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.Text = "显示元素";
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.AllowTextClipping = false;
            this.ribbonPageGroup5.ItemLinks.Add(this.copyBitmapBarButtonItem);
            this.ribbonPageGroup5.ItemLinks.Add(this.exportPictureButton);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.Text = "截图";
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            "解释层面1",
            "解释层面2"});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Items.AddRange(new object[] {
            "拉平方案1",
            "拉平方案2"});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            this.repositoryItemComboBox2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 538);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(1303, 31);
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 147);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1303, 391);
            this.panelMain.TabIndex = 10;
            // 
            // AM3DPageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1303, 569);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Name = "AM3DPageForm";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "AD3DRibbonForm";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.domainSwitchComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zAxisZoomRatioComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InterpretationSurfaceItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.BarButtonItem importGeologyPrototypeButton;
        private DevExpress.XtraBars.BarButtonItem AddGeologyPrototypeButton;
        private DevExpress.XtraBars.BarButtonItem prototypeTranslateButton;
        private DevExpress.XtraBars.BarButtonItem upDownRollButton;
        private DevExpress.XtraBars.BarButtonItem zoomInOutButton;
        private DevExpress.XtraBars.BarButtonItem leftRightRollButton;
        private DevExpress.XtraBars.BarButtonItem localSmoothButton;
        private DevExpress.XtraBars.BarButtonItem meshEditButton;
        private DevExpress.XtraBars.BarButtonItem localUpliftButton;
        private DevExpress.XtraBars.BarButtonItem localDepressButton;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        public DevExpress.XtraBars.BarEditItem domainSwitchEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox domainSwitchComboBox;
        public DevExpress.XtraBars.BarEditItem zAxisZoomRatioEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox zAxisZoomRatioComboBox;
        private DevExpress.XtraBars.BarButtonItem clearViewButton;
        private DevExpress.XtraBars.BarButtonItem orthogonalViewButton;
        private DevExpress.XtraBars.BarButtonItem allPictureShowButton;
        public DevExpress.XtraBars.BarCheckItem axisShowCheck;
        public DevExpress.XtraBars.BarCheckItem colorBarCheck;
        public DevExpress.XtraBars.BarCheckItem compassCheck;
        private DevExpress.XtraBars.BarButtonItem exportPictureButton;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraEditors.PanelControl panelMain;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup2;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup3;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup4;
        private DevExpress.XtraBars.BarButtonItem SetDefaultViewBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem GoToBarButtonItem;
        private DevExpress.XtraBars.BarSubItem ViewBarSubItem;
        private DevExpress.XtraBars.BarCheckItem ViewFromAboveBarCheckItem;
        private DevExpress.XtraBars.BarCheckItem ViewFromBelowBarCheckItem;
        private DevExpress.XtraBars.BarCheckItem ViewFromEastBarCheckItem;
        private DevExpress.XtraBars.BarCheckItem ViewFromWestBarCheckItem;
        private DevExpress.XtraBars.BarCheckItem ViewFromSouthBarCheckItem;
        private DevExpress.XtraBars.BarCheckItem ViewFromNorthBarCheckItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategory1;
        private DevExpress.XtraBars.BarButtonItem windowSettingBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.BarButtonItem copyBitmapBarButtonItem;
        private DevExpress.XtraBars.BarCheckItem chk_surfaceFlatten;
        private DevExpress.XtraBars.BarButtonItem btn_setSurfaceFlatten;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraBars.BarEditItem cbx_InterpretationSurface;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox InterpretationSurfaceItems;
        private DevExpress.XtraBars.BarSubItem DisplaySettingBarSubItem;
        private DevExpress.XtraBars.BarButtonItem ColorBarSettingBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem CompassSettingBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem AxisSettingBarButtonItem;
    }
}
