/*
 * Designer setup for the ribbon. InitializeComponent creates each bar item, the two combo editors,
 * the page groups and the status bar, and gives items Ids 0 to 31 under MaxItemId 32. It hooks
 * item events to handlers in the other partial file and places items in four groups on one page
 * inside one page category. Dispose releases the components container before the base form.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace GeologyVisual3D
{
    partial class TGS3DRibbonForm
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
            // The container is released only on the managed path. A call with disposing false goes
            // straight to the base.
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
        public void InitializeComponent()
        {
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.depthTypeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
            this.ZAxisZoomRatioItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.windowSettingButton = new DevExpress.XtraBars.BarButtonItem();
            this.showAllButton = new DevExpress.XtraBars.BarButtonItem();
            this.goToDefaultViewButton = new DevExpress.XtraBars.BarButtonItem();
            this.setDefaultViewButton = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.ribbonGalleryBarItem1 = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barCheckItemFromAbove = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemFromBelow = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemFromEast = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemFromWest = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemFromSouth = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemFromNorth = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.sliceVisualizationButton = new DevExpress.XtraBars.BarButtonItem();
            this.clearViewButton = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageCategory1 = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.orthogonalViewCheck = new DevExpress.XtraBars.BarCheckItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.depthTypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZAxisZoomRatioItemComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.barEditItem1,
            this.barEditItem2,
            this.windowSettingButton,
            this.showAllButton,
            this.goToDefaultViewButton,
            this.setDefaultViewButton,
            this.barSubItem1,
            this.barSubItem2,
            this.ribbonGalleryBarItem1,
            this.barSubItem3,
            this.barButtonItem5,
            this.barButtonItem6,
            this.barCheckItemFromAbove,
            this.barCheckItemFromBelow,
            this.barCheckItemFromEast,
            this.sliceVisualizationButton,
            this.clearViewButton,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barSubItem4,
            this.barButtonItem7,
            this.barButtonItem8,
            this.barButtonItem9,
            this.barCheckItemFromWest,
            this.barCheckItemFromSouth,
            this.barCheckItemFromNorth,
            this.orthogonalViewCheck});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 32;
            this.ribbon.Name = "ribbon";
            this.ribbon.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.ribbonPageCategory1});
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.depthTypeComboBox,
            this.ZAxisZoomRatioItemComboBox});
            this.ribbon.Size = new System.Drawing.Size(1128, 147);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            // 
            // barEditItem1
            // 
            this.barEditItem1.Edit = this.depthTypeComboBox;
            this.barEditItem1.EditWidth = 60;
            this.barEditItem1.Id = 1;
            this.barEditItem1.ImageOptions.Image = GeologyVisual3D.Properties.Resources._00_公共_深度类型;
            this.barEditItem1.Name = "barEditItem1";
            this.barEditItem1.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText));
            this.barEditItem1.EditValueChanged += new System.EventHandler(this.barEditItem1_EditValueChanged);
            // 
            // depthTypeComboBox
            // 
            this.depthTypeComboBox.AutoHeight = false;
            this.depthTypeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.depthTypeComboBox.Items.AddRange(new object[] {
            "TVD",
            "TWT",
            "ANY"});
            this.depthTypeComboBox.Name = "depthTypeComboBox";
            this.depthTypeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // barEditItem2
            // 
            this.barEditItem2.Edit = this.ZAxisZoomRatioItemComboBox;
            this.barEditItem2.EditWidth = 60;
            this.barEditItem2.Id = 2;
            this.barEditItem2.ImageOptions.Image = GeologyVisual3D.Properties.Resources._00_公共_比例尺;
            this.barEditItem2.Name = "barEditItem2";
            this.barEditItem2.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.barEditItem2.EditValueChanged += new System.EventHandler(this.barEditItem2_EditValueChanged);
            // 
            // ZAxisZoomRatioItemComboBox
            // 
            this.ZAxisZoomRatioItemComboBox.AutoHeight = false;
            this.ZAxisZoomRatioItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ZAxisZoomRatioItemComboBox.Items.AddRange(new object[] {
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
            this.ZAxisZoomRatioItemComboBox.Name = "ZAxisZoomRatioItemComboBox";
            this.ZAxisZoomRatioItemComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ZAxisZoomRatioItemComboBox_EditValueChanging);
            // 
            // windowSettingButton
            // 
            this.windowSettingButton.Caption = "窗口设置";
            this.windowSettingButton.Id = 3;
            this.windowSettingButton.ImageOptions.Image = GeologyVisual3D.Properties.Resources._00_公共_窗口设置;
            this.windowSettingButton.Name = "windowSettingButton";
            this.windowSettingButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.windowSettingButton_ItemClick);
            // 
            // showAllButton
            // 
            this.showAllButton.Caption = "显示所有";
            this.showAllButton.Id = 4;
            this.showAllButton.ImageOptions.Image = GeologyVisual3D.Properties.Resources._00_公共_显示所有;
            this.showAllButton.Name = "showAllButton";
            this.showAllButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.showAllButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showAllButton_ItemClick);
            // 
            // goToDefaultViewButton
            // 
            this.goToDefaultViewButton.Caption = "转到默认视角";
            this.goToDefaultViewButton.Id = 5;
            this.goToDefaultViewButton.ImageOptions.Image = GeologyVisual3D.Properties.Resources._00_公共_转到默认视角;
            this.goToDefaultViewButton.Name = "goToDefaultViewButton";
            this.goToDefaultViewButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.goToDefaultViewButton_ItemClick);
            // 
            // setDefaultViewButton
            // 
            this.setDefaultViewButton.Caption = "设置默认视角";
            this.setDefaultViewButton.Id = 6;
            this.setDefaultViewButton.ImageOptions.Image = GeologyVisual3D.Properties.Resources._00_公共_设置默认视角;
            this.setDefaultViewButton.Name = "setDefaultViewButton";
            this.setDefaultViewButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.setDefaultViewButton_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "barSubItem1";
            this.barSubItem1.Id = 7;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "barSubItem2";
            this.barSubItem2.Id = 8;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // ribbonGalleryBarItem1
            // 
            this.ribbonGalleryBarItem1.Caption = "ribbonGalleryBarItem1";
            this.ribbonGalleryBarItem1.Id = 9;
            this.ribbonGalleryBarItem1.Name = "ribbonGalleryBarItem1";
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "从上看";
            this.barSubItem3.Id = 10;
            this.barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从上看;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemFromAbove),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemFromBelow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemFromEast),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemFromWest),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemFromSouth),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemFromNorth)});
            this.barSubItem3.Name = "barSubItem3";
            this.barSubItem3.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            // 
            // barCheckItemFromAbove
            // 
            this.barCheckItemFromAbove.Caption = "从上看";
            this.barCheckItemFromAbove.Id = 13;
            this.barCheckItemFromAbove.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从上看16x16;
            this.barCheckItemFromAbove.Name = "barCheckItemFromAbove";
            this.barCheckItemFromAbove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem1_ItemClick);
            // 
            // barCheckItemFromBelow
            // 
            this.barCheckItemFromBelow.Caption = "从下看";
            this.barCheckItemFromBelow.Id = 14;
            this.barCheckItemFromBelow.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从下看16x16;
            this.barCheckItemFromBelow.Name = "barCheckItemFromBelow";
            this.barCheckItemFromBelow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem2_ItemClick);
            // 
            // barCheckItemFromEast
            // 
            this.barCheckItemFromEast.Caption = "从东看";
            this.barCheckItemFromEast.Id = 15;
            this.barCheckItemFromEast.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从东看16x16;
            this.barCheckItemFromEast.Name = "barCheckItemFromEast";
            this.barCheckItemFromEast.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemFromEast_ItemClick);
            // 
            // barCheckItemFromWest
            // 
            this.barCheckItemFromWest.Caption = "从西看";
            this.barCheckItemFromWest.Id = 28;
            this.barCheckItemFromWest.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从西看16x16;
            this.barCheckItemFromWest.Name = "barCheckItemFromWest";
            this.barCheckItemFromWest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem3_ItemClick);
            // 
            // barCheckItemFromSouth
            // 
            this.barCheckItemFromSouth.Caption = "从南看";
            this.barCheckItemFromSouth.Id = 29;
            this.barCheckItemFromSouth.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从南看16x16;
            this.barCheckItemFromSouth.Name = "barCheckItemFromSouth";
            this.barCheckItemFromSouth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemFromSouth_ItemClick);
            // 
            // barCheckItemFromNorth
            // 
            this.barCheckItemFromNorth.Caption = "从北看";
            this.barCheckItemFromNorth.Id = 30;
            this.barCheckItemFromNorth.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从北看16x16;
            this.barCheckItemFromNorth.Name = "barCheckItemFromNorth";
            this.barCheckItemFromNorth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemFromNorth_ItemClick);
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "barButtonItem5";
            this.barButtonItem5.Id = 11;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "barButtonItem6";
            this.barButtonItem6.Id = 12;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // sliceVisualizationButton
            // 
            this.sliceVisualizationButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.sliceVisualizationButton.Caption = "在切面上\r\n可视化";
            this.sliceVisualizationButton.Enabled = false;
            this.sliceVisualizationButton.Id = 18;
            this.sliceVisualizationButton.ImageOptions.Image = GeologyVisual3D.Properties.Resources._00_公共_在切面上可视化;
            this.sliceVisualizationButton.Name = "sliceVisualizationButton";
            this.sliceVisualizationButton.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.sliceVisualizationButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.sliceVisualizationButton_ItemClick);
            // 
            // clearViewButton
            // 
            this.clearViewButton.Caption = "清空视图";
            this.clearViewButton.Id = 19;
            this.clearViewButton.ImageOptions.Image = GeologyVisual3D.Properties.Resources._00_公共_清空视图;
            this.clearViewButton.Name = "clearViewButton";
            this.clearViewButton.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.clearViewButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearViewButton_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItem1.Caption = "色标";
            this.barButtonItem1.Id = 20;
            this.barButtonItem1.ImageOptions.Image = GeologyVisual3D.Properties.Resources._00_公共_绘图辅助_色标;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItem2.Caption = "坐标轴";
            this.barButtonItem2.Id = 21;
            this.barButtonItem2.ImageOptions.Image = GeologyVisual3D.Properties.Resources._00_公共_绘图辅助_坐标轴;
            this.barButtonItem2.ItemAppearance.Pressed.BackColor = System.Drawing.Color.Transparent;
            this.barButtonItem2.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItem3.Caption = "罗盘";
            this.barButtonItem3.Down = true;
            this.barButtonItem3.Id = 22;
            this.barButtonItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._00_公共_绘图辅助_罗盘;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItem4.Caption = "解释窗口\r\n指示器";
            this.barButtonItem4.Id = 23;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "设置";
            this.barSubItem4.Id = 24;
            this.barSubItem4.Enabled = false;
            this.barSubItem4.ImageOptions.Image = GeologyVisual3D.Properties.Resources._00_公共_绘图辅助_设置;
            this.barSubItem4.Name = "barSubItem4";
            this.barSubItem4.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "复制位图";
            this.barButtonItem7.Id = 25;
            this.barButtonItem7.ImageOptions.Image = GeologyVisual3D.Properties.Resources._00_公共_输出_复制位图;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "复制矢量图";
            this.barButtonItem8.Id = 26;
            this.barButtonItem8.ImageOptions.Image = GeologyVisual3D.Properties.Resources._00_公共_输出_复制矢量图;
            this.barButtonItem8.ImageOptions.LargeImage = GeologyVisual3D.Properties.Resources._00_公共_输出_复制矢量图;
            this.barButtonItem8.Name = "barButtonItem8";
            this.barButtonItem8.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem8_ItemClick);
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "导出图片";
            this.barButtonItem9.Id = 27;
            this.barButtonItem9.ImageOptions.Image = GeologyVisual3D.Properties.Resources._00_公共_输出_导出图片;
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem9_ItemClick);
            // 
            // ribbonPageCategory1
            // 
            this.ribbonPageCategory1.Name = "ribbonPageCategory1";
            this.ribbonPageCategory1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonPageCategory1.Text = "window3D";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup3,
            this.ribbonPageGroup4});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "    3D     ";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barEditItem1);
            this.ribbonPageGroup1.ItemLinks.Add(this.barEditItem2);
            this.ribbonPageGroup1.ItemLinks.Add(this.windowSettingButton);
            this.ribbonPageGroup1.ItemLinks.Add(this.showAllButton);
            this.ribbonPageGroup1.ItemLinks.Add(this.setDefaultViewButton);
            this.ribbonPageGroup1.ItemLinks.Add(this.goToDefaultViewButton);
            this.ribbonPageGroup1.ItemLinks.Add(this.barSubItem3);
            this.ribbonPageGroup1.ItemLinks.Add(this.orthogonalViewCheck);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "窗口";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.clearViewButton);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "可视化";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem2);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem3);
            this.ribbonPageGroup3.ItemLinks.Add(this.barSubItem4);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "显示元素";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItem7);
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItem9);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "截图";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 418);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(1128, 31);
            // 
            // orthogonalViewCheck
            // 
            this.orthogonalViewCheck.Caption = "正交视图";
            this.orthogonalViewCheck.Id = 31;
            this.orthogonalViewCheck.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_正交视图;
            this.orthogonalViewCheck.ImageOptions.LargeImage = GeologyVisual3D.Properties.Resources._06_3D2D_正交视图;
            this.orthogonalViewCheck.Name = "orthogonalViewCheck";
            this.orthogonalViewCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.orthogonalViewCheck_ItemClick);
            // 
            // TGS3DRibbonForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1128, 449);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Name = "TGS3DRibbonForm";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "TGS3DRibbonForm";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.depthTypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZAxisZoomRatioItemComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        /// <summary>
        /// Editor for barEditItem1. Text editing is disabled, so only the three listed depth types
        /// can be chosen.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox depthTypeComboBox;
        private DevExpress.XtraBars.BarEditItem barEditItem2;
        /// <summary>
        /// Editor for barEditItem2. Its list runs from 0.1 to 500, but typing stays enabled, so
        /// EditValueChanging screens typed text.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ZAxisZoomRatioItemComboBox;
        private DevExpress.XtraBars.BarButtonItem windowSettingButton;
        private DevExpress.XtraBars.BarButtonItem showAllButton;
        private DevExpress.XtraBars.BarButtonItem goToDefaultViewButton;
        private DevExpress.XtraBars.BarButtonItem setDefaultViewButton;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.RibbonGalleryBarItem ribbonGalleryBarItem1;
        /// <summary>
        /// Drop-down holding the six direction check items. Code rewrites its caption and image to
        /// show the current direction.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarCheckItem barCheckItemFromAbove;
        private DevExpress.XtraBars.BarCheckItem barCheckItemFromBelow;
        private DevExpress.XtraBars.BarCheckItem barCheckItemFromEast;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        /// <summary>
        /// Public, like barButtonItem1 to barButtonItem3, so code outside this class can reach
        /// them. It starts disabled.
        /// </summary>
        public DevExpress.XtraBars.BarButtonItem sliceVisualizationButton;
        private DevExpress.XtraBars.BarButtonItem clearViewButton;
        public DevExpress.XtraBars.BarButtonItem barButtonItem1;
        public DevExpress.XtraBars.BarButtonItem barButtonItem2;
        public DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarCheckItem barCheckItemFromWest;
        private DevExpress.XtraBars.BarCheckItem barCheckItemFromSouth;
        private DevExpress.XtraBars.BarCheckItem barCheckItemFromNorth;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategory1;
        private DevExpress.XtraBars.BarCheckItem orthogonalViewCheck;
    }
}
