/*
 * Extends the 3D view form with AM-specific handling. Data-tree events such as delete, refresh,
 * check, modify and settings requests go either to the base form, for fixed lists of well and
 * shared types, or to the element operator registered in _param for that type id. The form also
 * drives stratigraphic flattening. UpdateFlattenSurfaceParam derives the benchmark Z and the clip
 * range from the chosen surfaces. OnCheckFlattenSurface flattens or reverts each element that has
 * a 3D object and hides or reshows the recorded objects, and SetFlattenSurfaceParam reapplies this
 * after settings change. These methods share the AMFormInfo returned by LoadFormInfo, whose
 * flattenParam and amRibbonMenuParam hold the flatten state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


using TGSProjectManage;
using TGSRender.Graphics;
using TGSRender.Pricision;
using TGSShapeUtility;

using TGS.ModuleInterface.Window;

using TGS3DBaseModule;
using TGS3DBaseModule.BasicElement;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElementOper;
using TGS3DBaseModule.OperParam;
using TGS3DBaseModule.Proxy;
using TGS3DBindTagModule;

using WellDataUsage.Class;
using WellDataUsage.Property.InfoProperty;

using GeologyVisual3D;
using GeologyVisual3D.AMElement;
using GeologyVisual3D.AMElement.ElementOper;

using ModuleInteropData.EventInterop;
using ModuleInteropData.DataInterop;

using TGS.ModuleInterface.EventCenter;
using TGS.ModuleInterface.MenuManager;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using ModuleInteropData;
using TGS.Controls.Tree;
using TGS.UI;
using GeologyVisual3D.AMElement.ElementAssist;
using TGS.Template;
using TGS.Utility;
using TGS.DataInterface.DataModel.Entity;
using TGS.Utility.GeometryUtility;
using TGS.Utility.GDITools;
using TGS.Utility.RenderUtility;


namespace GeologyVisual3D.AMRibbonForm
{
    public class AM3DViewForm : TGS3DViewForm
    {
        #region member

        /// <summary>
        /// Event ids registered with EventHelper in RegistListener and removed again in
        /// RemoveListener.
        /// </summary>
        private int[] m_dynamicEventIds = new int[] {
                                                        (int)ModuleInteropData.EventType.INTEROP_VIEW2D3DLAYOUT,
                                                        (int)ModuleInteropData.EventType.INTEROP_FROM2DPICKLIST,
                                                        (int)ModuleInteropData.EventType.INTEROP_VIEW3DDIVERSECOLOR
                                                    };

        /// <summary>
        /// Event ids returned by GetEventIDs; unlike the dynamic list, RegistListener does not
        /// register them with EventHelper.
        /// </summary>
        private int[] m_globalEventIds = new int[] {
                                                        (int)ModuleInteropData.EventType.INTEROP_DATAPROPERTYADD,
                                                        (int)ModuleInteropData.EventType.INTEROP_DISPOSEFORM,
                                                        (int)ModuleInteropData.EventType.INTEROP_VIEWSPLIT,
                                                        (int)ModuleInteropData.EventType.INTEROP_VIEW2D3DPICKLIST 
                                                    };

        #endregion

        #region method

        public AM3DViewForm( TGSProjectManage.TGSProject project, string savePath ) :
            base( project, savePath )
        {
        }

        /// <summary>
        /// Loading through AMFormInfo is what the (AMFormInfo)_formInfo casts in the flatten
        /// methods rely on.
        /// </summary>
        protected override FormInfo LoadFormInfo( string formSavePath )
        {
			return AMFormInfo.LoadData( formSavePath );
        }

        //清除数据
        public override void ClearAll3DElement()
        {
            base.ClearAll3DElement();

            // globalElemCheckLst maps element type ids to lists of guids; the bind-tag list keeps
            // the guids of checked tree nodes.
            var typeIdAndGuidsDic = _formInfo.globalElemCheckLst;
            var checkGuidList = _formInfo.BindTagList.CheckTagDataGuidList;
            foreach( var pair in typeIdAndGuidsDic )
            {
                // For the four types named below, the guids are copied into the checked-tag list
                // and their own lists are left unchanged. Every other type's guid list is emptied.
                switch ( pair.Key )
			    {
                    case 9: //LithoFacies
                    case 47: //SeismicSlice
                    case 101: //GeoCube
                    case 107: //GeoSection
                        checkGuidList.AddRange(pair.Value);
                        break;
			        default:
                        pair.Value.Clear();
                        break;
			    }
            }

            // Distinct drops guids that were already checked. For example, an existing [a, b] plus
            // copied [b, c] becomes [a, b, c].
            _formInfo.BindTagList.CheckTagDataGuidList = checkGuidList.Distinct().ToList();

            // Other modules are told to drop the 3D elements from the control tree only after the
            // form data above has been updated.
            EventHelper.Instance.Invoke( (int)ModuleInteropData.EventType.INTEROP_REMOVE3DELEMENTFROMCONTROLTREE );
        }

        /// <summary>
        /// An empty override, so the base handling of a disperse colour tag refresh does not run
        /// for this form.
        /// </summary>
        protected override void RefreshDisperseColorTag( string tmlName )
        {
        }
              
        /// <summary>
        /// Precondition: UpdateFlattenSurfaceParam has already filled dClipTop and dClipBot. The
        /// clip planes are set from them before any element is moved.
        /// </summary>
        private void FlattenAllElement()
        {
            var flattenParam = ( (AMFormInfo)_formInfo ).flattenParam;

            this._param.VisualCtrl.GetAttachView().SetClipPlaneZValue( flattenParam.dClipTop, flattenParam.dClipBot );

            foreach ( var typeInfoPair in _formInfo.Elements )
            {
                TGS3DBaseElemOper elemOper = null;

                int elemType = typeInfoPair.Key;
                // Only the listed types and the types IsCfgElemType accepts get an operator. Any
                // other type, or a type with no registered operator, is left untouched by
                // flattening.
                switch ( elemType )
                {
                    case (int)ModuleInteropData.ElementTypeID.MINERAL:
                    case (int)ModuleInteropData.ElementTypeID.WELLCURVE:
                    case (int)ModuleInteropData.ElementTypeID.WELLLOGCURVE:
                    case (int)ModuleInteropData.ElementTypeID.WELLTOP:
                    case (int)ModuleInteropData.ElementTypeID.PETROLEUM:
                    case (int)ModuleInteropData.ElementTypeID.BEANPOD:
                    case (int)ModuleInteropData.ElementTypeID.EXECUTABLEASSEMBLAGE:
                    case (int)ModuleInteropData.ElementTypeID.AM_FACIES:
                    case (int)ModuleInteropData.ElementTypeID.AM_SANDBODY:
                    case (int)ModuleInteropData.ElementTypeID.AM_RESERVOIR:
                    case (int)ModuleInteropData.ElementTypeID.AM_RESERVOIRINTERPRETATION:
                    case (int)ModuleInteropData.ElementTypeID.AM_COLORCONFIGUNIT:
                    case(int)ModuleInteropData.ElementTypeID.LITHCOLORCFG_CONFIG_UNIT:
                    case(int)ModuleInteropData.ElementTypeID.LITHCOLORCFG_UNCONFORMITY_UNIT:
                    case (int)ModuleInteropData.ElementTypeID.LITHCOLORCFG_UPSCALING_UNIT:
                    case (int)TGS3DBaseElem.TGSElement.Surface:
                        elemOper = _param.ElemTypeOper( elemType );
                        break;
                    default:
                        // Facies bodies are flattened when checked, so they follow the switch too.
                        if ( TGS3DAMElemAssist.IsCfgElemType( elemType ) )
                        {
                            elemOper = _param.ElemTypeOper( elemType );
                        }
                        break;
                }

                if ( elemOper == null )
                {
                    continue;
                }

                // Well tops and well curves go through FlattenElem on their own operator classes.
                // All remaining types use the common TGS3DAMBaseElemOper cast below.
                if ( (int)ModuleInteropData.ElementTypeID.WELLTOP == elemType )
                {
                    foreach ( var elem in typeInfoPair.Value )
                    {
                        if ( !elem.hasBaseObject3D )
                        {
                            continue;
                        }

                        ((TGS3DAMWellTopOper)elemOper).FlattenElem( elem, flattenParam );
                    }
                    continue;
                }
                else if ( (int)ModuleInteropData.ElementTypeID.WELLCURVE == elemType )
                {
                    foreach ( var elem in typeInfoPair.Value )
                    {
                        if ( !elem.hasBaseObject3D )
                        {
                            continue;
                        }

                        ((TGS3DAMWellCurveOper)elemOper).FlattenElem( elem, flattenParam );
                    }
                    continue;
                }

                // Elements with no 3D object are skipped, so there is no geometry to move for
                // them.
                foreach ( var elem in typeInfoPair.Value )
                {
                    if ( !elem.hasBaseObject3D )
                    {
                        continue;
                    }
                    
                    ((TGS3DAMBaseElemOper) elemOper).FlattenElem( elem, flattenParam );
                }
            }
        }

        //隐藏或显示拉平中会被隐藏的物体
        private void ShowFlattenObjects()
        {
            // fHideObjecDict maps a node guid (key) to its element type id (value). The type finds
            // the operator, and the guid finds the tree property.
            AMFormInfo formInfo = (AMFormInfo)_param.formInfo;
            var fHideObjecDict = formInfo.flattenParam.fHideObjecDict;
            // Recorded objects are shown when flattening is off and hidden when it is on.
            var show = !formInfo.amRibbonMenuParam.bFlattenFlag;

            foreach (var pair in fHideObjecDict)
            {
                TGS3DBaseElemOper elemOper = _param.ElemTypeOper(pair.Value);
                if (elemOper == null)
                {
                    continue;
                }

                DataProperty prop = elemOper.GetNodeProp(pair.Key);
                if (prop == null)
                {
                    continue;
                }
                // Toggling goes through the same RespondCheck path as a tree check, and then the
                // element is rebuilt so the view matches its new visibility.
                elemOper.RespondCheck(show, prop);
                elemOper.RefreshMiddleWareElem(prop.Guid);
            }
            // What is shown again is no longer hidden by flattening.
            if (show)
            {
                fHideObjecDict.Clear();
            }
        }

        /// <summary>
        /// Returns false when flattening is turned on with no benchmark surface guid set; turning it
        /// off always reverts. The flag is stored on both the ribbon param and flattenParam before
        /// that check, so the requested state is kept even when nothing is redrawn.
        /// </summary>
        public bool OnCheckFlattenSurface( bool bFlag )
        {
            ((AMFormInfo)_formInfo).amRibbonMenuParam.bFlattenFlag = bFlag;
            //将新拉平状态传入布局控件
            var flattenParam = ( (AMFormInfo)_formInfo ).flattenParam;
            flattenParam.bFlatten = bFlag;
            // Turning flattening on with no benchmark surface guid stops here, after the flag has
            // been stored but before the view or any element changes.
            if ( bFlag && string.IsNullOrEmpty( flattenParam.strBenchmarkSurfacePropertyGuid ) )
            {
                return false;
            }

            // Because the empty-guid case has already returned, this is true exactly when bFlag is
            // true.
            bool bUseFlattenRs = bFlag && !string.IsNullOrEmpty( flattenParam.strBenchmarkSurfacePropertyGuid );
            this._param.VisualCtrl.GetAttachView().SetFlattenFlag( bUseFlattenRs );

            // Turning on moves the Z values of each element through FlattenAllElement. Turning off
            // restores them through RevertAllElemZList.
            if ( bFlag )
            {
                this.FlattenAllElement();
            }
            else
            {
                RevertAllElemZList();
            }
            // Runs in both directions after the geometry change. Turning on hides the recorded
            // objects, and turning off shows them and clears the record.
            ShowFlattenObjects();
            this._param.VisualCtrl.Refresh();
            return true;
        }

        /// <summary>
        /// Recomputes the flatten parameters, then reapplies flattening only if it is currently on
        /// and a benchmark surface file path was found.
        /// </summary>
        public void SetFlattenSurfaceParam()
        {
            // The return value is not checked. When the benchmark surface is missing, the file
            // path stays empty, so the second check below ends the method.
            this.UpdateFlattenSurfaceParam();

            //拉平状态应用
            if ( false == ( (AMFormInfo)_formInfo ).amRibbonMenuParam.bFlattenFlag )
            {
                return;
            }
            if ( string.IsNullOrEmpty( ( (AMFormInfo)_formInfo ).flattenParam.strBenchmarkSurfaceFilePath ) )
            {
                return;
            }
            // Off then on: what the old settings hid is shown, and the new range hides again.
            this.OnCheckFlattenSurface( false );
            this.OnCheckFlattenSurface( true );
        }

        //将所有实体z顶点值复原
        private void RevertAllElemZList()
        {
            // Only the listed types and config-unit types are reverted. Elements without a 3D
            // object are skipped, and each reverted element is rebuilt right after its Z values
            // are restored.
            foreach ( var typeInfoPair in _formInfo.Elements )
            {
                TGS3DBaseElemOper elemOper = null;

                int elemType = typeInfoPair.Key;
                switch( elemType )
                {
                    case ( int )ModuleInteropData.ElementTypeID.MINERAL:
                    case ( int )ModuleInteropData.ElementTypeID.WELLLOGCURVE:
                    case ( int )ModuleInteropData.ElementTypeID.WELLTOP:
                    case ( int )ModuleInteropData.ElementTypeID.PETROLEUM:
                    case (int)ModuleInteropData.ElementTypeID.BEANPOD:
                    case ( int )ModuleInteropData.ElementTypeID.EXECUTABLEASSEMBLAGE:
                    case ( int )ModuleInteropData.ElementTypeID.AM_FACIES:
                    case ( int )ModuleInteropData.ElementTypeID.AM_SANDBODY:
                    case ( int )ModuleInteropData.ElementTypeID.AM_RESERVOIR:
                    case ( int )ModuleInteropData.ElementTypeID.AM_RESERVOIRINTERPRETATION:
                    case ( int )ModuleInteropData.ElementTypeID.AM_COLORCONFIGUNIT: 
                    case(int)ModuleInteropData.ElementTypeID.LITHCOLORCFG_CONFIG_UNIT:
                    case(int)ModuleInteropData.ElementTypeID.LITHCOLORCFG_UNCONFORMITY_UNIT:
                    case (int)ModuleInteropData.ElementTypeID.LITHCOLORCFG_UPSCALING_UNIT:
                    case (int)TGS3DBaseElem.TGSElement.Surface:
                        elemOper = _param.ElemTypeOper( elemType );
                        break;
                    default:
                        // Facies bodies are flattened when checked, so they follow the switch too.
                        if ( TGS3DAMElemAssist.IsCfgElemType( elemType ) )
                        {
                            elemOper = _param.ElemTypeOper( elemType );
                        }
                        break;
                }

                if ( elemOper == null )
                {
                    continue;
                }

                if ( (int)ModuleInteropData.ElementTypeID.WELLTOP == elemType )
                {
                    foreach ( var elem in typeInfoPair.Value )
                    {
                        if ( !elem.hasBaseObject3D )
                        {
                            continue;
                        }

                        ( (TGS3DAMWellTopOper)elemOper ).RevertElemZList( elem );
                        //这里调用刷新，是防止该物体在拉平后被刷新过，导致模型和顶点关系错乱
                        elemOper.RefreshMiddleWareElem( elem );
                    }
                    continue;
                }

                foreach ( var elem in typeInfoPair.Value )
                {
                    if ( !elem.hasBaseObject3D )
                    {
                        continue;
                    }

                    ((TGS3DAMBaseElemOper)elemOper).RevertElemZList(elem);
                    //这里调用刷新，是防止该物体在拉平后被刷新过，导致模型和顶点关系错乱
                    elemOper.RefreshMiddleWareElem( elem );
                }
            }
        }
        
        //该方法会更新拉平surface文件路径
        //并基于拉平surface设置clipPlane
        public bool UpdateFlattenSurfaceParam()
        {
            FlattenParam flattenParam = ((AMFormInfo)_formInfo).flattenParam;
            
            //拉平基准面z赋值
            flattenParam.strBenchmarkSurfaceFilePath = "";
            // The path and benchmark Z are reset first, so a missing benchmark surface leaves them
            // empty and zero, and the method returns false.
            flattenParam.dBenchmarkZValue = 0.0;
            string benchGuid = flattenParam.strBenchmarkSurfacePropertyGuid;
            SurfaceProperty benchmarkSurface = GetPropertyInfo().GetProperty(PropertyType.TGS_PROPERTY_SURFACE, 
                benchGuid ) as SurfaceProperty;
            if ( benchmarkSurface == null )
            {
                return false;
            }
            // The file path is stored only once the surface property exists;
            // SetFlattenSurfaceParam relies on this path being non-empty.
            flattenParam.strBenchmarkSurfaceFilePath = DataProxy3D.GetFileEntityPath<TGS.DataInterface.DataModel.Entity.SurfaceEntity>(_project, benchGuid);
            //使用tmpTop作为基准面
            if(flattenParam.bUseTopFlatten)
            {
                // Top mode uses the surface maximum as the benchmark. The clip window runs from
                // 0.5 above it to 0.5 below the bottom surface minimum. For example, a maximum of
                // -1200 and a bottom minimum of -1500 give dClipTop -1199.5 and dClipBot -1500.5.
                flattenParam.dBenchmarkZValue = benchmarkSurface.MaxValue;
                flattenParam.dClipTop = flattenParam.dBenchmarkZValue + 0.5f;
                SurfaceProperty bottomSurface = GetPropertyInfo().GetProperty(PropertyType.TGS_PROPERTY_SURFACE,
                                                    flattenParam.strBottomSurfacePropertyGuid) as SurfaceProperty;
                if(null != bottomSurface)
                {
                    flattenParam.dClipBot = bottomSurface.MinValue - 0.5f;
                }
                else
                {
                    // Without a bottom surface the window is a fixed 500 units deep, for example
                    // -1199.5 down to -1699.5, and the view's flatten flag is switched off.
                    flattenParam.dClipBot = flattenParam.dClipTop - 500.0;
                    _param.VisualCtrl.GetAttachView().SetFlattenFlag(false);
                }
            }
            //使用tmpBot作为基准面
            else
            {
                // Bottom mode mirrors top mode. The benchmark is the surface minimum, dClipBot
                // sits 0.5 below it, and dClipTop sits 0.5 above the top surface maximum, or 500
                // above dClipBot when no top surface is found.
                flattenParam.dBenchmarkZValue = benchmarkSurface.MinValue;
                flattenParam.dClipBot = flattenParam.dBenchmarkZValue - 0.5f;
                SurfaceProperty topSurface = GetPropertyInfo().GetProperty(PropertyType.TGS_PROPERTY_SURFACE,
                                                    flattenParam.strTopSurfacePropertyGuid) as SurfaceProperty;
                if(null != topSurface)
                {
                    flattenParam.dClipTop = topSurface.MaxValue + 0.5f;
                }
                else
                {
                    flattenParam.dClipTop = flattenParam.dClipBot + 500.0;
                    _param.VisualCtrl.GetAttachView().SetFlattenFlag(false);
                }
            }
            return true;
        }

        public override void RegistListener( IEventCenter eventCenter )
        {
            // Only the dynamic ids are registered here, through EventHelper.Instance rather than
            // the eventCenter argument.
            EventHelper.Instance.AddListener( m_dynamicEventIds, this );
        }

        public override void RemoveListener( IEventCenter eventCenter )
        {
            EventHelper.Instance.RemoveListener( m_dynamicEventIds, this );
        }

        /// <summary>
        /// The global ids are only reported here; RegistListener does not register them with
        /// EventHelper.
        /// </summary>
        public override int[] GetEventIDs()
        {
            return m_globalEventIds;
        }

        /// <summary>
        /// Only the four event types listed are forwarded to the base. Every event, whether
        /// forwarded or not, ends in a full 3D view refresh and returns true.
        /// </summary>
        public override object Invoke( int key, object eArgs = null )
        {
            var type = ( EventType )key;
            switch ( type )
            {
                case EventType.INTEROP_VIEW2D3DPICKLIST:
                case EventType.INTEROP_FROM2DPICKLIST:
                case EventType.INTEROP_DISPOSEFORM:
                case EventType.INTEROP_VIEWSPLIT:
                    base.Invoke( key, eArgs );
                    break;
                default:
                    break;
            }

            this.Refresh3DView( true );

            return true;
        }

        protected override void DeleteDataProperty( DataPropertyArgs args )
        {
            if ( null == args )
            {
                return;
            }

            TGS3DBaseElemOper elemOper = null;

            int nodeType = args.NodeTypeId;
            // The listed types are deleted by the base. elemOper stays null for them, so the
            // method returns right after.
            switch ( nodeType )
            {
                case ( int )ModuleInteropData.ElementTypeID.MINERAL:
                case ( int )ModuleInteropData.ElementTypeID.FLUID:
                case ( int )ModuleInteropData.ElementTypeID.WELLCURVE:
                case ( int )ModuleInteropData.ElementTypeID.WELLLOGCURVE:
                case ( int )ModuleInteropData.ElementTypeID.WELLTOP:
                case ( int )ModuleInteropData.ElementTypeID.WELLMARK:
                case ( int )ModuleInteropData.ElementTypeID.RESERVOIRPARAM:
                case ( int )ModuleInteropData.ElementTypeID.LITHOFACIES:
                case ( int )ModuleInteropData.ElementTypeID.GEORASTER:
                case ( int )ModuleInteropData.ElementTypeID.SEISMICSLICE:
                case ( int )ModuleInteropData.ElementTypeID.TVDSTRATIGRAPHY:
                case ( int )ModuleInteropData.ElementTypeID.GEOCUBE:
                case ( int )ModuleInteropData.ElementTypeID.GEOSECTION:
                case ( int )ModuleInteropData.ElementTypeID.AM_GEOLOGYVOLUME:
                    base.DeleteDataProperty( args );
                    break;
                default:
                    elemOper = _param.ElemTypeOper( nodeType );
                    break;
            }

            if ( null == elemOper )
            {
                return;
            }

            var propList = args.DataProperties;
            // A null property list after a matching operator is found means nothing is deleted.
            if ( null == propList )
            {
                return;
            }
            foreach (var prop in propList)
            {
                // Each guid is removed from the operator first and then from the slice data kept
                // by the base.
                elemOper.RespondDelete(prop.Guid);
                base.RemoveDeletePropFromSlice(prop.Guid);
            }
        }

        protected override void RefreshDataProperty( DataPropertyArgs args )
        {
            if ( null == args )
            {
                return;
            }

            var prop = args.DataProperty;
            if ( null == prop )
            {
                return;
            }

            TGS3DBaseElemOper elemOper = null;

            int nodeType = args.NodeTypeId;
            // The listed types are refreshed by the base and return at once. Any other type goes
            // to its registered operator, and if none is registered the method returns without
            // change.
            switch ( nodeType )
            {
                case ( int )ModuleInteropData.ElementTypeID.MINERAL:
                case ( int )ModuleInteropData.ElementTypeID.FLUID:
                case ( int )ModuleInteropData.ElementTypeID.WELLTOP:
                case ( int )ModuleInteropData.ElementTypeID.RESERVOIRPARAM:
                case ( int )ModuleInteropData.ElementTypeID.LITHOFACIES:
                case ( int )ModuleInteropData.ElementTypeID.GEORASTER:
                case ( int )ModuleInteropData.ElementTypeID.SEISMICSLICE:
                case ( int )ModuleInteropData.ElementTypeID.ATTRIBUTE:
                case ( int )ModuleInteropData.ElementTypeID.AM_FACIES:
                case ( int )ModuleInteropData.ElementTypeID.TVDSTRATIGRAPHY:
                    base.RefreshDataProperty( args );
                    return;
                default:
                    elemOper = _param.ElemTypeOper( nodeType );
                    break;
            }

            if ( null == elemOper )
            {
                return;
            }

            // New property values are applied before the element is rebuilt by guid, so the
            // rebuild sees them.
            elemOper.RespondRefreshProperty( prop );
            elemOper.RefreshMiddleWareElem( prop.Guid );
        }

        protected override void OnCheckedTreeNode( CheckTreeNodeArgs eArgs )
        {
            var prop = eArgs.DataProperty;
            var props = eArgs.DataPropertys;
            // Returns at once only when both the single property and the list are missing.
            if ( null == prop && null == props )
            {
                return;
            }

            TGS3DBaseElemOper elemOper = null;

            int nodeType = eArgs.NodeTypeId;
            // The listed types are handled by the base. Any other type needs a registered
            // operator, or the check is ignored.
            switch ( nodeType )
            {
                case ( int )ModuleInteropData.ElementTypeID.MINERAL:
                case ( int )ModuleInteropData.ElementTypeID.FLUID:
                case ( int )ModuleInteropData.ElementTypeID.WELLCURVE:
                case ( int )ModuleInteropData.ElementTypeID.WELLTOP:
                case ( int )ModuleInteropData.ElementTypeID.WELLMARK:
                case ( int )ModuleInteropData.ElementTypeID.RESERVOIRPARAM:
                case ( int )ModuleInteropData.ElementTypeID.LITHOFACIES:
                case ( int )ModuleInteropData.ElementTypeID.GEORASTER:
                case ( int )ModuleInteropData.ElementTypeID.SEISMICSLICE:
                case ( int )ModuleInteropData.ElementTypeID.WELLLOGCURVE:
                case ( int )ModuleInteropData.ElementTypeID.TVDSTRATIGRAPHY:
                case ( int )ModuleInteropData.ElementTypeID.GEOCUBE:
                case ( int )ModuleInteropData.ElementTypeID.GEOSECTION:
                case ( int )ModuleInteropData.ElementTypeID.AM_GEOLOGYVOLUME:
                    base.OnCheckedTreeNode( eArgs );
                    return;
                default:
                    elemOper = _param.ElemTypeOper( nodeType );
                    break;
            }

            if ( null == elemOper )
            {
                return;
            }

            // When both a list and a single property are supplied, only the list is used.
            if ( props != null )
            {
                foreach ( var p in props )
                {
                    elemOper.RespondCheck( eArgs.Checked, p );
                    elemOper.RefreshMiddleWareElem( p.Guid );
                }
            }
            else
            {
                elemOper.RespondCheck( eArgs.Checked, prop );
                elemOper.RefreshMiddleWareElem( prop.Guid );
            }
        }

        /// <summary>
        /// True for well log curves and for any type that TGS3DAMElemAssist treats as a config
        /// element type.
        /// </summary>
        private bool IsFlattenShowObject( int elemType )
        {
            if ( (int)ModuleInteropData.ElementTypeID.WELLLOGCURVE == elemType
                || TGS3DAMElemAssist.IsCfgElemType( elemType ) )
            {
                return true;
            }

            return false;
        }

        public override void Modify( IList<ModifyParam> modifyDatas )
        {
            // A null list changes nothing and skips the view refresh.
            if ( modifyDatas == null )
            {
                return;
            }

            TGS3DBaseElemOper elemOper = null;

            foreach ( var data in modifyDatas )
            {
                String instanceId = data.Sign.InstanceID;
                int elemType = data.Sign.TypeID;

                // Types are checked one entry at a time, in list order.
                switch ( elemType )
                {
                    case (int)ModuleInteropData.ElementTypeID.WELL:
                    case (int)ModuleInteropData.ElementTypeID.WELLPATH:
                    case (int)ModuleInteropData.ElementTypeID.WELLCURVE:
                    case (int)ModuleInteropData.ElementTypeID.WELLLOGCURVE:
                    case (int)ModuleInteropData.ElementTypeID.WELLTOP:
                    case (int)ModuleInteropData.ElementTypeID.WELLMARK:
                    case (int)ModuleInteropData.ElementTypeID.WELLTOPMORPHOLOGYSECTION:
                    case (int)ModuleInteropData.ElementTypeID.TVDCHRONOSTRATIGRAPHIC:
                    case (int)ModuleInteropData.ElementTypeID.TVDSTRATIGRAPHY:
                        // One well-family entry hands the entire list to base.Modify and returns
                        // at once. Later entries skip this loop, and the Refresh3DView at the end
                        // does not run here.
                        base.Modify( modifyDatas );

                        return;
                    default:
                        elemOper = _param.ElemTypeOper( elemType );
                        break;
                }

                if ( null != elemOper )
                {
                    // For the same instance id, data is reloaded, the element is rebuilt, and then
                    // slice projections are refreshed.
                    elemOper.RespondRefreshData(instanceId);
                    elemOper.RefreshMiddleWareElem(instanceId); 

                    base.RefreshSliceProjElemData( instanceId );
                }
            }

            // One refresh after all entries, not one per modified instance.
            this.Refresh3DView( true );
        }

        public override ISettingControl[] GetSettingControls( InstanceSign sign )
        {
            // Returns null for a null sign.
            if ( null == sign )
            {
                return null;
            }

            ISettingControl[] psControls = new ISettingControl[1];

            string guid = sign.InstanceID;

            TGS3DBaseElemOper elemOper = null;

            int type = sign.TypeID;
            // The listed types use the base settings controls. Any other type asks its registered
            // operator, and a type without one yields null.
            switch ( type )
            {
                case ( int )ModuleInteropData.ElementTypeID.WELL:
                case ( int )ModuleInteropData.ElementTypeID.WELLPATH:
                case ( int )ModuleInteropData.ElementTypeID.WELLLOGCURVE:
                case ( int )ModuleInteropData.ElementTypeID.WELLMARK:
                case ( int )ModuleInteropData.ElementTypeID.LITHOFACIES:
                case ( int )ModuleInteropData.ElementTypeID.SEISMICSLICE:
                case ( int )ModuleInteropData.ElementTypeID.GEOCUBE:
                case ( int )ModuleInteropData.ElementTypeID.TVDSTRATIGRAPHY:
                case ( int )ModuleInteropData.ElementTypeID.GEOSECTION:
                case ( int )ModuleInteropData.ElementTypeID.AM_GEOLOGYVOLUME:
                    return base.GetSettingControls( sign );
                default:
                    elemOper = _param.ElemTypeOper( type );
                    break;
            }

            if ( elemOper == null )
            {
                return null;
            }

            return elemOper.GetSettingControls( guid );
        }

        //反控井筛选
        protected override void OnWellFilter(WellFilterArgs eArgs)
        {
            // Well-filter results are routed by data type. Well marks go to the well-top operator,
            // and index-line config units go to the colour config-unit operator. Other data types
            // are ignored.
            int eleType = eArgs.DataType;
            switch (eleType)
            {
                case (int)ModuleInteropData.ElementTypeID.WELLMARK:
                    {
                        var operWellTop = _param.ElemTypeOper((int)ModuleInteropData.ElementTypeID.WELLTOP) as TGS3DWellTopOper;
                        operWellTop.RespondMarkWellCheck(eArgs.Check, eArgs.DataGuid, eArgs.WellCodeAndGuid);
                        // After updating the mark-well check state, the mark folder element for
                        // the same data guid is rebuilt.
                        operWellTop.RefreshMarkFolderMiddleWareElem(eArgs.DataGuid);
                        break;
                    }
                case (int)ModuleInteropData.ElementTypeID.AM_INDEXLINECONFIGUNIT:
                    {
                        // Index-line config-unit filtering is served by the operator registered
                        // under AM_COLORCONFIGUNIT, and is skipped when no such operator is found.
                        var operConfigUnit = _param.ElemTypeOper((int)ModuleInteropData.ElementTypeID.AM_COLORCONFIGUNIT) as TGS3DAMConfigUnitOper;
                        if (operConfigUnit != null)
                        {
                            operConfigUnit.RespondConfigUnitWellCheck(eArgs.Check, eArgs.DataGuid, eArgs.WellCodeAndGuid);
                        }
                        break;
                    }
            }


        }

        #endregion
    }
}
