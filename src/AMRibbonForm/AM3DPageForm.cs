/*
 * Ribbon page for one 3D geology view: it keeps the ribbon controls in step with the view's saved
 * form info and forwards each ribbon action to the view form held in m_geoVisual3DForm. The
 * constructor that takes a RibbonListenerWindow wires the flatten handlers, registers the page as
 * a global event listener, binds the view form and then copies the depth domain, Z scale, view
 * direction and flatten state into the controls, in that order. View-direction items behave as a
 * radio group, kept by hand in each click handler and in InitRibbonInfo. Surface-flatten dialogs
 * are modeless and tracked per view guid, and deleting a surface property that flattening refers
 * to resets the flatten settings and the ribbon checkbox.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Utils;
using DevExpress.XtraEditors;

using TGS3DBaseModule;
using TGS.ModuleInterface.ManagerModuleInfo;
using TGS.ModuleInterface.Window;

using ModuleInteropData;
using TGSInterop;
using TGS.ModuleInterface.EventCenter;

namespace GeologyVisual3D.AMRibbonForm
{
    public partial class AM3DPageForm : TGS3DBaseRibbonForm, IListener
    {
        /// <summary>
        /// Maps each open flatten-settings dialog to the FormGuid of the view it was opened for, so
        /// a second click for the same view activates the existing dialog instead of opening
        /// another one; entries are removed when the dialog is disposed.
        /// </summary>
        private Dictionary<Form.SurfaceFlattenSetForm, string> _guidAddXtraForm = new Dictionary<Form.SurfaceFlattenSetForm, string>();

        /// <summary>
        /// 3D窗口
        /// </summary>
        public AM3DViewForm m_geoVisual3DForm;

        /// <summary>
        /// 添加地震可解释功能时增加的成员变量
        /// </summary>
        public bool bPolyonVisualization;
        
        /// <summary>
        /// 是否已正交视图标志
        /// </summary>
        public bool m_bOrthogonalViewFlag;

        /// <summary>
        /// Shared setup for the window-bound constructor: the flatten checkbox and flatten-settings
        /// button get their handlers here rather than in InitializeComponent, and registering with
        /// EventHelper is what lets Invoke receive the ids returned by GetEventIDs.
        /// </summary>
        protected virtual void Init()
	    {
            InitializeComponent();
            chk_surfaceFlatten.CheckedChanged += new ItemClickEventHandler(chk_surfaceFlatten_CheckedChanged);
            btn_setSurfaceFlatten.ItemClick += btn_setSurfaceFlatten_ItemClick;

            //添加监听对象。
            EventHelper.Instance.AddListener((IListener)this);
	    }

        /// <summary>
        /// Returns true without reading or changing any control.
        /// </summary>
        private bool InitControlStatus()
        {
            return true;
        }

        /// <summary>
        /// Only CommDeleteDataPropertyUpdate is subscribed; GetEventIDs hands out this same array
        /// instance.
        /// </summary>
        protected int[] m_globalEventIds = new int[] { (int)EventType.CommDeleteDataPropertyUpdate };

	    /// <summary>
	    /// Builds the controls only: no flatten handlers, no listener registration, and
	    /// m_geoVisual3DForm stays null, so handlers that use the view form need the other
	    /// constructor.
	    /// </summary>
	    public AM3DPageForm()
	    {
	        InitializeComponent();
        }
	    public AM3DPageForm(RibbonListenerWindow form) : base(form)
	    {
	        Init();
	        // The as-cast yields null when the window is not an AM3DPageViewForm, and
	        // InitControlValue dereferences the result on the next line, so the window must be of
	        // that type.
	        m_geoVisual3DForm = form as AM3DPageViewForm;
            InitControlValue();
	    }

        public void InitControlValue()
        {
            // Maps the stored depth type to the combo's item text; a depth type outside these
            // three leaves the combo value as it was.
            switch (m_geoVisual3DForm._formInfo.DepthType)
            { 
                case TGS.ModuleInterface.EnumDisplay.EViewDepthType.VIEW_DEPTH_TVDSS:
                    domainSwitchEdit.EditValue = "TVD";
                    break;
                case TGS.ModuleInterface.EnumDisplay.EViewDepthType.VIEW_DEPTH_TWT:
                    domainSwitchEdit.EditValue = "TWT";
                    break;
                case TGS.ModuleInterface.EnumDisplay.EViewDepthType.VIEW_DEPTH_ANY:
                    domainSwitchEdit.EditValue = "ANY";
                    break;
                default:
                    break;
            }
            // The stored Z scale is assigned as-is, so it can be a value that is not among the
            // combo's fixed items.
            zAxisZoomRatioEdit.EditValue = m_geoVisual3DForm._formInfo.zScale;
            // The form info must be an AMFormInfo; the view direction and both flatten values
            // below are read from it.
            var info = m_geoVisual3DForm._formInfo as AMFormInfo;
            InitViewDirectionCtrl(info.ViewDirect);

            // Init has already attached chk_surfaceFlatten_CheckedChanged, so this assignment runs
            // with that handler in place; the enabled state is decided afterwards from the flatten
            // parameters.
            this.chk_surfaceFlatten.Checked = info.amRibbonMenuParam.bFlattenFlag;
            InitSurfaceFlattenState(info.flattenParam);
        }

        /// <summary>
        /// 视图方向设置按钮
        /// </summary>
        private void InitViewDirectionCtrl(int iViewDirection)
        {
            // The caption comes from the shared int-to-name lookup, while InitRibbonInfo sets the
            // same captions from literals.
            ViewBarSubItem.Caption = TGS3DAssistStruct.s_mapViewDirectIntToCnName[iViewDirection];
            // X and Y map to the opposite compass side: NEGATIVE_X checks East, POSITIVE_X West,
            // NEGATIVE_Y South, POSITIVE_Y North. Only the matching item is set; the others are
            // not cleared here, and an unmatched value checks none.
            switch ((TGS.ModuleInterface.EnumDisplay.EViewDirectType)iViewDirection)
            {
                case TGS.ModuleInterface.EnumDisplay.EViewDirectType.VIEW_DIRECT_POSITIVE_Z:
                    ViewFromAboveBarCheckItem.Checked = true;
                    break;
                case TGS.ModuleInterface.EnumDisplay.EViewDirectType.VIEW_DIRECT_NEGATIVE_Z:
                    ViewFromBelowBarCheckItem.Checked = true;
                    break;
                case TGS.ModuleInterface.EnumDisplay.EViewDirectType.VIEW_DIRECT_NEGATIVE_X:
                    ViewFromEastBarCheckItem.Checked = true;
                    break;
                case TGS.ModuleInterface.EnumDisplay.EViewDirectType.VIEW_DIRECT_POSITIVE_X:
                    ViewFromWestBarCheckItem.Checked = true;
                    break;
                case TGS.ModuleInterface.EnumDisplay.EViewDirectType.VIEW_DIRECT_NEGATIVE_Y:
                    ViewFromSouthBarCheckItem.Checked = true;
                    break;
                case TGS.ModuleInterface.EnumDisplay.EViewDirectType.VIEW_DIRECT_POSITIVE_Y:
                    ViewFromNorthBarCheckItem.Checked = true;
                    break;                
            }
        }

        /// <summary>
        /// The flatten checkbox is enabled only when the surface on the chosen side has a property
        /// guid. Example: bUseTopFlatten true with an empty top guid disables it even when a bottom
        /// guid is set. A null parameter leaves Enabled unchanged.
        /// </summary>
        private void InitSurfaceFlattenState(FlattenParam flattenParam)
        {
            if (flattenParam == null)
            {
                return;
            }

            if (flattenParam.bUseTopFlatten && 
                !string.IsNullOrEmpty(flattenParam.strTopSurfacePropertyGuid))
            {
                this.chk_surfaceFlatten.Enabled = true;
            }
            else if(!flattenParam.bUseTopFlatten && 
                !string.IsNullOrEmpty(flattenParam.strBottomSurfacePropertyGuid))
            {
                this.chk_surfaceFlatten.Enabled = true;
            }
            else
            {
                this.chk_surfaceFlatten.Enabled = false;
            }
        }

        /// <summary>
        /// Window3D窗口设置
        /// </summary>
        private void windowSettingBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_geoVisual3DForm.OpenWindowSetDialog();
        }

        /// <summary>
        /// Created on the first axis-settings click and reused afterwards; it is not rebuilt when
        /// the view's param object changes later.
        /// </summary>
        private Template.VisualTemplate m_axisTemplate;

        /// <summary>
        /// 坐标轴设置: the template is kept, so the dialog shows what was last applied.
        /// </summary>
        private void AxisSettingBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Explicit cast: a _param of another type throws InvalidCastException before any
            // dialog opens.
            AMElement.TGS3DAMBaseParam param = (AMElement.TGS3DAMBaseParam)m_geoVisual3DForm._param;
            if (m_axisTemplate == null)
            {
                m_axisTemplate = new Template.VisualTemplate(m_geoVisual3DForm._project, param.ColorProxy, param.VisualCtrl, param.DataProxy);
            }
            // Modal; the dialog edits the kept template for this view's FormGuid.
            new Form.AxisSettingForm(m_axisTemplate, m_geoVisual3DForm._formInfo.FormGuid).ShowDialog();
        }

        /// <summary>
        /// 显示所有
        /// </summary>
        private void allPictureShowButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_geoVisual3DForm.menuItemReset_Click(sender, e);
        }

        /// <summary>
        /// 设置默认视角
        /// </summary>
        private void SetDefaultViewBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_geoVisual3DForm.SaveCameraDefaultView();
        }

        /// <summary>
        /// 转到默认视角
        /// </summary>
        private void GoToBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_geoVisual3DForm.SetCameraDefaultView();
        }

        /// <summary>
        /// 正交视图文档
        /// </summary>
        private void orthogonalViewButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The button uses Check style, so its Down state flips on the click; the flag flips
            // with it and the new value selects parallel (true) or perspective projection.
            m_bOrthogonalViewFlag = !m_bOrthogonalViewFlag;
            m_geoVisual3DForm.SetCameraParallelProjection(m_bOrthogonalViewFlag);
        }

        /// <summary>
        /// 清空视图
        /// </summary>
        private void clearViewButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_geoVisual3DForm.ClearAll3DElement();
        }

        //从上看
        private void ViewFromAboveBarCheckItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Radio behaviour is kept by hand: the chosen item is checked and the other five
            // cleared, the sub-menu caption shows the choice, then the view applies it through
            // menuItemOverLooking_Click.
            ViewFromAboveBarCheckItem.Checked = true;
            ViewFromBelowBarCheckItem.Checked = false;
            ViewFromEastBarCheckItem.Checked = false;
            ViewFromWestBarCheckItem.Checked = false;
            ViewFromSouthBarCheckItem.Checked = false;
            ViewFromNorthBarCheckItem.Checked = false;
            this.ViewBarSubItem.Caption = "从上看";
            m_geoVisual3DForm.menuItemOverLooking_Click(sender, e);
        }

        //从下看
        private void ViewFromBelowBarCheckItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same pattern as the view-from-above handler; the view turns through ViewFromBelow.
            ViewFromAboveBarCheckItem.Checked = false;
            ViewFromBelowBarCheckItem.Checked = true;
            ViewFromEastBarCheckItem.Checked = false;
            ViewFromWestBarCheckItem.Checked = false;
            ViewFromSouthBarCheckItem.Checked = false;
            ViewFromNorthBarCheckItem.Checked = false;
            this.ViewBarSubItem.Caption = "从下看";
            m_geoVisual3DForm.ViewFromBelow(sender, e);
        }

        //从西看
        private void ViewFromWestBarCheckItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // West corresponds to POSITIVE_X in the initialisers; the view turns through
            // menuItemSideView_Click.
            ViewFromAboveBarCheckItem.Checked = false;
            ViewFromBelowBarCheckItem.Checked = false;
            ViewFromEastBarCheckItem.Checked = false;
            ViewFromWestBarCheckItem.Checked = true;
            ViewFromSouthBarCheckItem.Checked = false;
            ViewFromNorthBarCheckItem.Checked = false;
            this.ViewBarSubItem.Caption = "从西看";
            m_geoVisual3DForm.menuItemSideView_Click(sender, e);
        }

        /// <summary>
        /// Z轴比例尺
        /// </summary>
        private void zAxisZoomRatioEdit_EditValueChanged(object sender, EventArgs e)
        {
            // EditValue must be non-null and parse as a double under the current culture, for
            // example "0.5" becomes 0.5. The view is rescaled first and the ratio is stored in the
            // form info only after that call returns.
            double zAxisZoomRatio=double.Parse(zAxisZoomRatioEdit.EditValue.ToString());
            m_geoVisual3DForm.ZAxisZoomRatioProcess(zAxisZoomRatio);
            m_geoVisual3DForm._formInfo.ZAxisZoomRatio = zAxisZoomRatio;
        }

        /// <summary>
        /// 显示域选择Combox回调函数
        /// </summary>
        private void domainSwitchEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Passes the item text, one of "TVD", "TWT" or "ANY", straight to the view.
            m_geoVisual3DForm.DepthTypeSwitchProcess
                (
                domainSwitchEdit.EditValue.ToString()
                );
        }

        /// <summary>
        /// 色标Check变化回调函数
        /// </summary>
        private void colorBarCheck_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Down is the check item's pressed state, so true shows the color bar and false hides
            // it.
            m_geoVisual3DForm.SetColorBarVisibility
                (
                colorBarCheck.Down
                );
        }

        /// <summary>
        /// 坐标轴Check变化回调函数
        /// </summary>
        private void axisShowCheck_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            m_geoVisual3DForm.SetAxisVisibility
                (
                axisShowCheck.Down
                );
        }

        /// <summary>
        /// 罗盘Check变化回调函数
        /// </summary>
        private void compassCheck_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // The compass check drives SetCoorAxesVisibility, not SetAxisVisibility.
            m_geoVisual3DForm.SetCoorAxesVisibility
                (
                compassCheck.Down
                );
        }

        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void copyBitmapBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Copies the current view image to the clipboard in the "bmp" format.
            string strCompressionType = "bmp";
            m_geoVisual3DForm.SaveImageToClipboard(strCompressionType);

        }

        private void barButtonItem8_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void exportPictureButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The filter lists JPG first, so it is the type selected by default. Only the chosen
            // path is passed on, and nothing is saved on Cancel.
            SaveFileDialog saveFileDialsg = new SaveFileDialog();
            saveFileDialsg.Filter = "JPG文件(*.jpg)|*.jpg|BMP文件(*.bmp)|*.bmp";
            if (DialogResult.OK == saveFileDialsg.ShowDialog())
            {
                string strFilePath = saveFileDialsg.FileName;
                m_geoVisual3DForm.SaveImage(strFilePath);
            }
            saveFileDialsg.Dispose();
        }

        /// <summary>
        /// 从东看
        /// </summary>
        private void ViewFromEastBarCheckItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Checks East (NEGATIVE_X in the initialisers) and clears the rest before turning the
            // view.
            ViewFromAboveBarCheckItem.Checked = false;
            ViewFromBelowBarCheckItem.Checked = false;
            ViewFromEastBarCheckItem.Checked = true;
            ViewFromWestBarCheckItem.Checked = false;
            ViewFromSouthBarCheckItem.Checked = false;
            ViewFromNorthBarCheckItem.Checked = false;
            this.ViewBarSubItem.Caption = "从东看";
            m_geoVisual3DForm.ViewFromEast(sender, e);
        }

        /// <summary>
        /// 从南看
        /// </summary>
        private void ViewFromSouthBarCheckItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // South corresponds to NEGATIVE_Y; the view turns through menuItemFaceView_Click.
            ViewFromAboveBarCheckItem.Checked = false;
            ViewFromBelowBarCheckItem.Checked = false;
            ViewFromEastBarCheckItem.Checked = false;
            ViewFromWestBarCheckItem.Checked = false;
            ViewFromSouthBarCheckItem.Checked = true;
            ViewFromNorthBarCheckItem.Checked = false;
            this.ViewBarSubItem.Caption = "从南看";
            m_geoVisual3DForm.menuItemFaceView_Click(sender, e);
        }

        /// <summary>
        /// 从北看
        /// </summary>
        private void ViewFromNorthBarCheckItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // North corresponds to POSITIVE_Y; the view turns through ViewFromNorth.
            ViewFromAboveBarCheckItem.Checked = false;
            ViewFromBelowBarCheckItem.Checked = false;
            ViewFromEastBarCheckItem.Checked = false;
            ViewFromWestBarCheckItem.Checked = false;
            ViewFromSouthBarCheckItem.Checked = false;
            ViewFromNorthBarCheckItem.Checked = true;
            this.ViewBarSubItem.Caption = "从北看";
            m_geoVisual3DForm.ViewFromNorth(sender, e);
        }


        /// <summary>
        /// 设置拉平
        /// </summary>
        private void btn_setSurfaceFlatten_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Looks up an already open dialog for this view's FormGuid; when one is found it is
            // brought to the front and no new dialog is created.
            FormInfo info = m_geoVisual3DForm._formInfo;
            if (_guidAddXtraForm.Count > 0)
            {
                foreach (var g in _guidAddXtraForm)
                {
                    //字典已经存在，窗体激活
                    if (info.FormGuid.Equals(g.Value))
                    {
                        g.Key.Activate();
                        return;
                    }
                }
            }
            // The dialog gets the AMFormInfo's own flattenParam object, which is what
            // InitSurfaceFlattenState reads back once the dialog signals.
            Form.SurfaceFlattenSetForm flattenForm = new Form.SurfaceFlattenSetForm
                (m_geoVisual3DForm._project, 
                (info as AMFormInfo).flattenParam);
            flattenForm.StartPosition = FormStartPosition.CenterScreen;
            // The dialog is modeless, so its outcome arrives through ActionEvent: the checkbox's
            // enabled state is refreshed on every signal, but the parameters reach the view only
            // when the dialog's result is OK.
            flattenForm.ActionEvent += () =>
            {
                this.InitSurfaceFlattenState((info as AMFormInfo).flattenParam);
                if( DialogResult.OK == flattenForm.DialogResult )
                {
                    m_geoVisual3DForm.SetFlattenSurfaceParam();
                }
            };
            // Unhooks the dictionary entry when the dialog goes away, so a later click opens a
            // fresh dialog.
            flattenForm.Disposed += new EventHandler(DisposeForm);
            flattenForm.Show();
            // Added after Show; the lookup above keeps one entry per FormGuid.
            _guidAddXtraForm.Add(flattenForm, info.FormGuid);//将所有窗体保存在字典中
        }

        /// <summary>
        /// 处理字典表
        /// </summary>
        private void DisposeForm(object sender, EventArgs e)
        {
            // Only SurfaceFlattenSetForm senders are handled; others return without touching the
            // dictionary.
            Form.SurfaceFlattenSetForm frm = sender as Form.SurfaceFlattenSetForm;
            if (frm == null)
            {
                return;
            }
            if (_guidAddXtraForm.ContainsKey(frm))
            {
                _guidAddXtraForm.Remove(frm);
            }
        }

        /// <summary>
        /// Cancels edits that do not parse or are negative. A failed parse leaves the out value at
        /// 0, so only the first check cancels it; zero itself is accepted.
        /// </summary>
        private void ZAxisZoomRatioItemComboBox_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            double zAxisZoomRatio;
            if (!double.TryParse(e.NewValue.ToString(), out zAxisZoomRatio))
            {
                e.Cancel = true;
            }
            if (zAxisZoomRatio < 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Restores the projection button and view-direction items from saved form info, clearing
        /// all six direction items first.
        /// </summary>
        public void InitRibbonInfo(FormInfo info)
        {
            // The flag follows the button, so the next click turns the restored state over.
            m_bOrthogonalViewFlag = info.bOrthogonalViewFlag;
            orthogonalViewButton.Down = info.bOrthogonalViewFlag;//初始化正交按钮

            //设置视角选择
            ViewFromAboveBarCheckItem.Checked = false;
            ViewFromBelowBarCheckItem.Checked = false;
            ViewFromEastBarCheckItem.Checked = false;
            ViewFromWestBarCheckItem.Checked = false;
            ViewFromSouthBarCheckItem.Checked = false;
            ViewFromNorthBarCheckItem.Checked = false;
            // Starts at the above item, so a ViewDirect outside the six cases still checks "从上看"
            // but leaves the caption as it was.
            var checkitem = ViewFromAboveBarCheckItem;
            switch ((TGS.ModuleInterface.EnumDisplay.EViewDirectType)info.ViewDirect)
            {
                case TGS.ModuleInterface.EnumDisplay.EViewDirectType.VIEW_DIRECT_POSITIVE_Z:
                    checkitem = ViewFromAboveBarCheckItem;
                    this.ViewBarSubItem.Caption = "从上看";
                    break;
                case TGS.ModuleInterface.EnumDisplay.EViewDirectType.VIEW_DIRECT_NEGATIVE_Z:
                    checkitem = ViewFromBelowBarCheckItem;
                    this.ViewBarSubItem.Caption = "从下看";
                    break;
                case TGS.ModuleInterface.EnumDisplay.EViewDirectType.VIEW_DIRECT_POSITIVE_X:
                    checkitem = ViewFromWestBarCheckItem;
                    this.ViewBarSubItem.Caption = "从西看";
                    break;
                case TGS.ModuleInterface.EnumDisplay.EViewDirectType.VIEW_DIRECT_NEGATIVE_X:
                    checkitem = ViewFromEastBarCheckItem;
                    this.ViewBarSubItem.Caption = "从东看";
                    break;
                case TGS.ModuleInterface.EnumDisplay.EViewDirectType.VIEW_DIRECT_POSITIVE_Y:
                    checkitem = ViewFromNorthBarCheckItem;
                    this.ViewBarSubItem.Caption = "从北看";
                    break;
                case TGS.ModuleInterface.EnumDisplay.EViewDirectType.VIEW_DIRECT_NEGATIVE_Y:
                    checkitem = ViewFromSouthBarCheckItem;
                    this.ViewBarSubItem.Caption = "从南看";
                    break;
            }
            checkitem.Checked = true;
        }

        private void chk_surfaceFlatten_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Interpretation-surface selection is enabled only while flattening is checked; the
            // designer starts it disabled.
            this.cbx_InterpretationSurface.Enabled = chk_surfaceFlatten.Checked;
            m_geoVisual3DForm.OnCheckFlattenSurface(chk_surfaceFlatten.Checked);
        }

        #region 数据中心

        /// <summary>
        /// 获取监听事件ID集
        /// </summary>
        /// <returns>监听事件ID集</returns>
        public int[] GetEventIDs()
        {
            return m_globalEventIds;
        }

        /// <summary>
        /// 接收全局事件
        /// </summary>
        /// <param name="key">事件ID</param>
        /// <param name="eArgs">事件参数</param>
        /// <returns></returns>
        public object Invoke(int key, object eArgs = null)
        {
            // Any other key is ignored and true is returned whatever happens; eArgs is cast
            // explicitly, so a non-null argument of another type throws, while null reaches
            // DeleteDataProperty and returns there.
            EventType eventType = (EventType)key;
            if ( eventType == EventType.CommDeleteDataPropertyUpdate)
            {
                DeleteDataProperty((DataPropertyArgs)eArgs);
            }

            return true;
        }

        /// <summary>
        /// 删除数据属性
        /// </summary>
        protected virtual void DeleteDataProperty(DataPropertyArgs args)
        {
            if (args == null)
            {
                return;
            }
            // Only surface property nodes are handled; every other node type is ignored.
            EGeologyNodeType nodeType = (EGeologyNodeType)args.NodeTypeId;
            switch (nodeType)
            {
                case EGeologyNodeType.PROJECT_PROPERTY_SURFACE:
                    {
                        //删除属性树形节点数据处理
                        DeleteSurfaceProcess(args.DataProperty.Guid);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 删除原始层面，处理界面逻辑
        /// </summary>
        /// <param name="strSurfacePropGuid"></param>
        protected virtual void DeleteSurfaceProcess(string strSurfacePropGuid)
        {
            // A null or empty guid can't match a flatten reference, so it returns early.
            if (string.IsNullOrEmpty(strSurfacePropGuid))
            {
                return;
            }

            // Requires the form info to be an AMFormInfo with a non-null flattenParam, since its
            // fields are compared directly.
            AMFormInfo AmFormInfo = m_geoVisual3DForm._formInfo as AMFormInfo;
            var param = AmFormInfo.flattenParam;
            // Flattening is reset only when the deleted surface is the benchmark, top or bottom
            // surface. Deleting any other surface leaves the settings untouched.
            if (param.strBenchmarkSurfacePropertyGuid != strSurfacePropGuid
                && param.strTopSurfacePropertyGuid != strSurfacePropGuid
                && param.strBottomSurfacePropertyGuid != strSurfacePropGuid)
            {
                return;
            }

            // All references are cleared together, even if only one of them matched.
            param.strBenchmarkSurfacePropertyGuid = "";
            param.strTopSurfacePropertyGuid = "";
            param.strBottomSurfacePropertyGuid = "";
            // Order matters: the view is updated with the cleared guids first, then
            // InitSurfaceFlattenState sees both side guids empty and disables the checkbox, and
            // finally it is unchecked. Example: deleting the top surface "A" clears all three
            // guids and leaves flattening disabled and off.
            m_geoVisual3DForm.UpdateFlattenSurfaceParam();
            InitSurfaceFlattenState(param);
            chk_surfaceFlatten.Checked = false;
        }
    #endregion
    }
}
