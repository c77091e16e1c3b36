/*
 * Runs the motorcycle selection scene. On Awake it restores the chosen motorcycle from player data
 * and the ccSelect flags, shows that motorcycle's tool and seat resources, and previews every
 * motorcycle. Touch handlers turn the pointer's x into an offset from -1 to 1 and turn drag
 * movement into signed steps that rotate selectIndex modulo mCount. They also scan preview bodies
 * by local z, against thresholds 72 and 0, to choose what feeds the attribute panel or what gets
 * tweened into place. Buttons step the selection, start a black-curtain transition or go back.
 * Every handler shares mCount and selectIndex, and ResetPreview and each completed drag set mCount
 * back to zero.
 */
using DG.Tweening;
using LTool.Custom;
using MiniJSON;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.UI;

public partial class MotorcycleScene : SceneBase
{
    /// <summary>
    /// Cached references to the scene's GameObjects and their components, in groups of object,
    /// transform and attached components. Each one is exposed read-only through the matching cc
    /// property further down.
    /// </summary>
    private GameObject mMotorcycleScene;
    private Transform mMotorcycleSceneTransform;
    private Transform mMotorcycleScene_Transform;
    private MotorcycleScene mMotorcycleScene_MotorcycleScene;
    private GameObject mCanvas;
    private Transform mCanvasTransform;
    private RectTransform mCanvas_RectTransform;
    private Canvas mCanvas_Canvas;
    private UnityEngine.UI.CanvasScaler mCanvas_CanvasScaler;
    private UnityEngine.UI.GraphicRaycaster mCanvas_GraphicRaycaster;
    private GameObject mFullScreenEvent;
    private Transform mFullScreenEventTransform;
    private RectTransform mFullScreenEvent_RectTransform;
    private CanvasRenderer mFullScreenEvent_CanvasRenderer;
    private UnityEngine.UI.Image mFullScreenEvent_Image;
    private UGUIEvent mFullScreenEvent_UGUIEvent;
    private GameObject mBottomPage;
    private Transform mBottomPageTransform;
    private RectTransform mBottomPage_RectTransform;
    private CanvasGroup mBottomPage_CanvasGroup;
    private GameObject mrightArrow;
    private Transform mrightArrowTransform;
    private RectTransform mrightArrow_RectTransform;
    private CanvasRenderer mrightArrow_CanvasRenderer;
    private UnityEngine.UI.Image mrightArrow_Image;
    private CustomButton mrightArrow_CustomButton;
    private GameObject mleftArrow;
    private Transform mleftArrowTransform;
    private RectTransform mleftArrow_RectTransform;
    private CanvasRenderer mleftArrow_CanvasRenderer;
    private UnityEngine.UI.Image mleftArrow_Image;
    private CustomButton mleftArrow_CustomButton;
    private GameObject mgoback;
    private Transform mgobackTransform;
    private RectTransform mgoback_RectTransform;
    private CanvasRenderer mgoback_CanvasRenderer;
    private UnityEngine.UI.Image mgoback_Image;
    private CustomButton mgoback_CustomButton;
    private GameObject mname;
    private Transform mnameTransform;
    private RectTransform mname_RectTransform;
    private CanvasRenderer mname_CanvasRenderer;
    private UnityEngine.UI.Text mname_Text;
    private UnityEngine.UI.Shadow mname_Shadow;
    private GameObject mtagBox;
    private Transform mtagBoxTransform;
    private RectTransform mtagBox_RectTransform;
    private GameObject mPopupLayer;
    private Transform mPopupLayerTransform;
    private RectTransform mPopupLayer_RectTransform;
    private GameObject mArt3D;
    private Transform mArt3DTransform;
    private Transform mArt3D_Transform;
    private GameObject mMainCamera;
    private Transform mMainCameraTransform;
    private Transform mMainCamera_Transform;
    private Camera mMainCamera_Camera;
    private GameObject mMotorRoot;
    private Transform mMotorRootTransform;
    private Transform mMotorRoot_Transform;
    private GameObject mRoom;
    private Transform mRoomTransform;
    private Transform mRoom_Transform;
    private GameObject mItems_Hammer_01;
    private Transform mItems_Hammer_01Transform;
    private Transform mItems_Hammer_01_Transform;
    private MeshFilter mItems_Hammer_01_MeshFilter;
    private MeshRenderer mItems_Hammer_01_MeshRenderer;
    private GameObject mhandle;
    private Transform mhandleTransform;
    private Transform mhandle_Transform;
    private MeshFilter mhandle_MeshFilter;
    private MeshRenderer mhandle_MeshRenderer;
    private GameObject mhandle01;
    private Transform mhandle01Transform;
    private Transform mhandle01_Transform;
    private MeshFilter mhandle01_MeshFilter;
    private MeshRenderer mhandle01_MeshRenderer;
    private GameObject mwheel;
    private Transform mwheelTransform;
    private Transform mwheel_Transform;
    private MeshFilter mwheel_MeshFilter;
    private MeshRenderer mwheel_MeshRenderer;
    private GameObject mSHW_Ceiling_01_03;
    private Transform mSHW_Ceiling_01_03Transform;
    private Transform mSHW_Ceiling_01_03_Transform;
    private MeshFilter mSHW_Ceiling_01_03_MeshFilter;
    private MeshRenderer mSHW_Ceiling_01_03_MeshRenderer;
    private GameObject mSHW_Floor_01_01;
    private Transform mSHW_Floor_01_01Transform;
    private Transform mSHW_Floor_01_01_Transform;
    private MeshFilter mSHW_Floor_01_01_MeshFilter;
    private MeshRenderer mSHW_Floor_01_01_MeshRenderer;
    private GameObject mSHW_Wall_01_01;
    private Transform mSHW_Wall_01_01Transform;
    private Transform mSHW_Wall_01_01_Transform;
    private MeshFilter mSHW_Wall_01_01_MeshFilter;
    private MeshRenderer mSHW_Wall_01_01_MeshRenderer;
    private GameObject mSHW_Rack_02_01;
    private Transform mSHW_Rack_02_01Transform;
    private Transform mSHW_Rack_02_01_Transform;
    private MeshFilter mSHW_Rack_02_01_MeshFilter;
    private MeshRenderer mSHW_Rack_02_01_MeshRenderer;
    private GameObject mItems_ToolBox_01;
    private Transform mItems_ToolBox_01Transform;
    private Transform mItems_ToolBox_01_Transform;
    private MeshFilter mItems_ToolBox_01_MeshFilter;
    private MeshRenderer mItems_ToolBox_01_MeshRenderer;
    private GameObject mItems_WaterBottle_02;
    private Transform mItems_WaterBottle_02Transform;
    private Transform mItems_WaterBottle_02_Transform;
    private MeshFilter mItems_WaterBottle_02_MeshFilter;
    private MeshRenderer mItems_WaterBottle_02_MeshRenderer;
    private GameObject mItems_ToolBox_02;
    private Transform mItems_ToolBox_02Transform;
    private Transform mItems_ToolBox_02_Transform;
    private MeshFilter mItems_ToolBox_02_MeshFilter;
    private MeshRenderer mItems_ToolBox_02_MeshRenderer;
    private GameObject mItems_Wrench_01;
    private Transform mItems_Wrench_01Transform;
    private Transform mItems_Wrench_01_Transform;
    private MeshFilter mItems_Wrench_01_MeshFilter;
    private MeshRenderer mItems_Wrench_01_MeshRenderer;
    private GameObject mItems_GolfClub_01;
    private Transform mItems_GolfClub_01Transform;
    private Transform mItems_GolfClub_01_Transform;
    private MeshFilter mItems_GolfClub_01_MeshFilter;
    private MeshRenderer mItems_GolfClub_01_MeshRenderer;
    private GameObject mItems_Spanner_01;
    private Transform mItems_Spanner_01Transform;
    private Transform mItems_Spanner_01_Transform;
    private MeshFilter mItems_Spanner_01_MeshFilter;
    private MeshRenderer mItems_Spanner_01_MeshRenderer;
    private GameObject mLightMesh;
    private Transform mLightMeshTransform;
    private Transform mLightMesh_Transform;
    private MeshFilter mLightMesh_MeshFilter;
    private MeshRenderer mLightMesh_MeshRenderer;
    private GameObject mEventSystem;
    private Transform mEventSystemTransform;
    private Transform mEventSystem_Transform;
    private UnityEngine.EventSystems.EventSystem mEventSystem_EventSystem;
    private UnityEngine.EventSystems.StandaloneInputModule mEventSystem_StandaloneInputModule;
    /// <summary>
    /// Panel that shows a motorcycle's attributes. ResetPreview and OnDragScreen assign its
    /// previewMotorcycle, and OnDragScreen compares against it to skip redundant updates.
    /// </summary>
    private ShopMotorItemAttributePanel mShopMotorItemAttributePanel;
    /// <summary>
    /// Set to null by ResetPreview, at the start of OnTouchScreenEnd, and whenever a scan wraps the
    /// selection back to index 0.
    /// </summary>
    private PreviewMotorcycle mLastPreviewMotorcycle;
    /// <summary>
    /// Last horizontal pointer offset in GetOffset units, from -1 at the canvas's left edge to 1 at
    /// its right. OnDragScreen subtracts it from the new offset to get the movement since the
    /// previous event.
    /// </summary>
    private float mLastTouchScreenPosX;
    /// <summary>
    /// Tag box whose tags are all hidden when a gem purchase fails.
    /// </summary>
    private ShopTagBox mShopTagBox;
    /// <summary>
    /// Modulus used to wrap indices in the touch handlers and upper bound for OnClickRight.
    /// ResetPreview sets it to 0, and OnDragScreen sets it to 0 on both of its exits.
    /// </summary>
    private int mCount;

    /// <summary>
    /// Backing field for selectIndex. OnClickLeft, OnClickRight and one check in OnTouchScreenBegin
    /// read it directly instead of going through the property.
    /// </summary>
    private int mSelectIndex;

    /// <summary>
    /// Read-only accessors that return the cached fields above without checking them for null.
    /// </summary>
    public GameObject ccMotorcycleScene { get { return this.mMotorcycleScene; } }
    public Transform ccMotorcycleSceneTransform { get { return this.mMotorcycleSceneTransform; } }
    public Transform ccMotorcycleScene_Transform { get { return this.mMotorcycleScene_Transform; } }
    public MotorcycleScene ccMotorcycleScene_MotorcycleScene { get { return this.mMotorcycleScene_MotorcycleScene; } }
    public GameObject ccCanvas { get { return this.mCanvas; } }
    public Transform ccCanvasTransform { get { return this.mCanvasTransform; } }
    public RectTransform ccCanvas_RectTransform { get { return this.mCanvas_RectTransform; } }
    public Canvas ccCanvas_Canvas { get { return this.mCanvas_Canvas; } }
    public UnityEngine.UI.CanvasScaler ccCanvas_CanvasScaler { get { return this.mCanvas_CanvasScaler; } }
    public UnityEngine.UI.GraphicRaycaster ccCanvas_GraphicRaycaster { get { return this.mCanvas_GraphicRaycaster; } }
    public GameObject ccFullScreenEvent { get { return this.mFullScreenEvent; } }
    public Transform ccFullScreenEventTransform { get { return this.mFullScreenEventTransform; } }
    public RectTransform ccFullScreenEvent_RectTransform { get { return this.mFullScreenEvent_RectTransform; } }
    public CanvasRenderer ccFullScreenEvent_CanvasRenderer { get { return this.mFullScreenEvent_CanvasRenderer; } }
    public UnityEngine.UI.Image ccFullScreenEvent_Image { get { return this.mFullScreenEvent_Image; } }
    public UGUIEvent ccFullScreenEvent_UGUIEvent { get { return this.mFullScreenEvent_UGUIEvent; } }
    public GameObject ccBottomPage { get { return this.mBottomPage; } }
    public Transform ccBottomPageTransform { get { return this.mBottomPageTransform; } }
    public RectTransform ccBottomPage_RectTransform { get { return this.mBottomPage_RectTransform; } }
    public CanvasGroup ccBottomPage_CanvasGroup { get { return this.mBottomPage_CanvasGroup; } }
    public GameObject ccrightArrow { get { return this.mrightArrow; } }
    public Transform ccrightArrowTransform { get { return this.mrightArrowTransform; } }
    public RectTransform ccrightArrow_RectTransform { get { return this.mrightArrow_RectTransform; } }
    public CanvasRenderer ccrightArrow_CanvasRenderer { get { return this.mrightArrow_CanvasRenderer; } }
    public UnityEngine.UI.Image ccrightArrow_Image { get { return this.mrightArrow_Image; } }
    public CustomButton ccrightArrow_CustomButton { get { return this.mrightArrow_CustomButton; } }
    public GameObject ccleftArrow { get { return this.mleftArrow; } }
    public Transform ccleftArrowTransform { get { return this.mleftArrowTransform; } }
    public RectTransform ccleftArrow_RectTransform { get { return this.mleftArrow_RectTransform; } }
    public CanvasRenderer ccleftArrow_CanvasRenderer { get { return this.mleftArrow_CanvasRenderer; } }
    public UnityEngine.UI.Image ccleftArrow_Image { get { return this.mleftArrow_Image; } }
    public CustomButton ccleftArrow_CustomButton { get { return this.mleftArrow_CustomButton; } }
    public GameObject ccgoback { get { return this.mgoback; } }
    public Transform ccgobackTransform { get { return this.mgobackTransform; } }
    public RectTransform ccgoback_RectTransform { get { return this.mgoback_RectTransform; } }
    public CanvasRenderer ccgoback_CanvasRenderer { get { return this.mgoback_CanvasRenderer; } }
    public UnityEngine.UI.Image ccgoback_Image { get { return this.mgoback_Image; } }
    public CustomButton ccgoback_CustomButton { get { return this.mgoback_CustomButton; } }
    public GameObject ccname { get { return this.mname; } }
    public Transform ccnameTransform { get { return this.mnameTransform; } }
    public RectTransform ccname_RectTransform { get { return this.mname_RectTransform; } }
    public CanvasRenderer ccname_CanvasRenderer { get { return this.mname_CanvasRenderer; } }
    public UnityEngine.UI.Text ccname_Text { get { return this.mname_Text; } }
    public UnityEngine.UI.Shadow ccname_Shadow { get { return this.mname_Shadow; } }
    public GameObject cctagBox { get { return this.mtagBox; } }
    public Transform cctagBoxTransform { get { return this.mtagBoxTransform; } }
    public RectTransform cctagBox_RectTransform { get { return this.mtagBox_RectTransform; } }
    public GameObject ccPopupLayer { get { return this.mPopupLayer; } }
    public Transform ccPopupLayerTransform { get { return this.mPopupLayerTransform; } }
    public RectTransform ccPopupLayer_RectTransform { get { return this.mPopupLayer_RectTransform; } }
    public GameObject ccArt3D { get { return this.mArt3D; } }
    public Transform ccArt3DTransform { get { return this.mArt3DTransform; } }
    public Transform ccArt3D_Transform { get { return this.mArt3D_Transform; } }
    public GameObject ccMainCamera { get { return this.mMainCamera; } }
    public Transform ccMainCameraTransform { get { return this.mMainCameraTransform; } }
    public Transform ccMainCamera_Transform { get { return this.mMainCamera_Transform; } }
    public Camera ccMainCamera_Camera { get { return this.mMainCamera_Camera; } }
    public GameObject ccMotorRoot { get { return this.mMotorRoot; } }
    public Transform ccMotorRootTransform { get { return this.mMotorRootTransform; } }
    public Transform ccMotorRoot_Transform { get { return this.mMotorRoot_Transform; } }
    public GameObject ccRoom { get { return this.mRoom; } }
    public Transform ccRoomTransform { get { return this.mRoomTransform; } }
    public Transform ccRoom_Transform { get { return this.mRoom_Transform; } }
    public GameObject ccItems_Hammer_01 { get { return this.mItems_Hammer_01; } }
    public Transform ccItems_Hammer_01Transform { get { return this.mItems_Hammer_01Transform; } }
    public Transform ccItems_Hammer_01_Transform { get { return this.mItems_Hammer_01_Transform; } }
    public MeshFilter ccItems_Hammer_01_MeshFilter { get { return this.mItems_Hammer_01_MeshFilter; } }
    public MeshRenderer ccItems_Hammer_01_MeshRenderer { get { return this.mItems_Hammer_01_MeshRenderer; } }
    public GameObject cchandle { get { return this.mhandle; } }
    public Transform cchandleTransform { get { return this.mhandleTransform; } }
    public Transform cchandle_Transform { get { return this.mhandle_Transform; } }
    public MeshFilter cchandle_MeshFilter { get { return this.mhandle_MeshFilter; } }
    public MeshRenderer cchandle_MeshRenderer { get { return this.mhandle_MeshRenderer; } }
    public GameObject cchandle01 { get { return this.mhandle01; } }
    public Transform cchandle01Transform { get { return this.mhandle01Transform; } }
    public Transform cchandle01_Transform { get { return this.mhandle01_Transform; } }
    public MeshFilter cchandle01_MeshFilter { get { return this.mhandle01_MeshFilter; } }
    public MeshRenderer cchandle01_MeshRenderer { get { return this.mhandle01_MeshRenderer; } }
    public GameObject ccwheel { get { return this.mwheel; } }
    public Transform ccwheelTransform { get { return this.mwheelTransform; } }
    public Transform ccwheel_Transform { get { return this.mwheel_Transform; } }
    public MeshFilter ccwheel_MeshFilter { get { return this.mwheel_MeshFilter; } }
    public MeshRenderer ccwheel_MeshRenderer { get { return this.mwheel_MeshRenderer; } }
    public GameObject ccSHW_Ceiling_01_03 { get { return this.mSHW_Ceiling_01_03; } }
    public Transform ccSHW_Ceiling_01_03Transform { get { return this.mSHW_Ceiling_01_03Transform; } }
    public Transform ccSHW_Ceiling_01_03_Transform { get { return this.mSHW_Ceiling_01_03_Transform; } }
    public MeshFilter ccSHW_Ceiling_01_03_MeshFilter { get { return this.mSHW_Ceiling_01_03_MeshFilter; } }
    public MeshRenderer ccSHW_Ceiling_01_03_MeshRenderer { get { return this.mSHW_Ceiling_01_03_MeshRenderer; } }
    public GameObject ccSHW_Floor_01_01 { get { return this.mSHW_Floor_01_01; } }
    public Transform ccSHW_Floor_01_01Transform { get { return this.mSHW_Floor_01_01Transform; } }
    public Transform ccSHW_Floor_01_01_Transform { get { return this.mSHW_Floor_01_01_Transform; } }
    public MeshFilter ccSHW_Floor_01_01_MeshFilter { get { return this.mSHW_Floor_01_01_MeshFilter; } }
    public MeshRenderer ccSHW_Floor_01_01_MeshRenderer { get { return this.mSHW_Floor_01_01_MeshRenderer; } }
    public GameObject ccSHW_Wall_01_01 { get { return this.mSHW_Wall_01_01; } }
    public Transform ccSHW_Wall_01_01Transform { get { return this.mSHW_Wall_01_01Transform; } }
    public Transform ccSHW_Wall_01_01_Transform { get { return this.mSHW_Wall_01_01_Transform; } }
    public MeshFilter ccSHW_Wall_01_01_MeshFilter { get { return this.mSHW_Wall_01_01_MeshFilter; } }
    public MeshRenderer ccSHW_Wall_01_01_MeshRenderer { get { return this.mSHW_Wall_01_01_MeshRenderer; } }
    public GameObject ccSHW_Rack_02_01 { get { return this.mSHW_Rack_02_01; } }
    public Transform ccSHW_Rack_02_01Transform { get { return this.mSHW_Rack_02_01Transform; } }
    public Transform ccSHW_Rack_02_01_Transform { get { return this.mSHW_Rack_02_01_Transform; } }
    public MeshFilter ccSHW_Rack_02_01_MeshFilter { get { return this.mSHW_Rack_02_01_MeshFilter; } }
    public MeshRenderer ccSHW_Rack_02_01_MeshRenderer { get { return this.mSHW_Rack_02_01_MeshRenderer; } }
    public GameObject ccItems_ToolBox_01 { get { return this.mItems_ToolBox_01; } }
    public Transform ccItems_ToolBox_01Transform { get { return this.mItems_ToolBox_01Transform; } }
    public Transform ccItems_ToolBox_01_Transform { get { return this.mItems_ToolBox_01_Transform; } }
    public MeshFilter ccItems_ToolBox_01_MeshFilter { get { return this.mItems_ToolBox_01_MeshFilter; } }
    public MeshRenderer ccItems_ToolBox_01_MeshRenderer { get { return this.mItems_ToolBox_01_MeshRenderer; } }
    public GameObject ccItems_WaterBottle_02 { get { return this.mItems_WaterBottle_02; } }
    public Transform ccItems_WaterBottle_02Transform { get { return this.mItems_WaterBottle_02Transform; } }
    public Transform ccItems_WaterBottle_02_Transform { get { return this.mItems_WaterBottle_02_Transform; } }
    public MeshFilter ccItems_WaterBottle_02_MeshFilter { get { return this.mItems_WaterBottle_02_MeshFilter; } }
    public MeshRenderer ccItems_WaterBottle_02_MeshRenderer { get { return this.mItems_WaterBottle_02_MeshRenderer; } }
    public GameObject ccItems_ToolBox_02 { get { return this.mItems_ToolBox_02; } }
    public Transform ccItems_ToolBox_02Transform { get { return this.mItems_ToolBox_02Transform; } }
    public Transform ccItems_ToolBox_02_Transform { get { return this.mItems_ToolBox_02_Transform; } }
    public MeshFilter ccItems_ToolBox_02_MeshFilter { get { return this.mItems_ToolBox_02_MeshFilter; } }
    public MeshRenderer ccItems_ToolBox_02_MeshRenderer { get { return this.mItems_ToolBox_02_MeshRenderer; } }
    public GameObject ccItems_Wrench_01 { get { return this.mItems_Wrench_01; } }
    public Transform ccItems_Wrench_01Transform { get { return this.mItems_Wrench_01Transform; } }
    public Transform ccItems_Wrench_01_Transform { get { return this.mItems_Wrench_01_Transform; } }
    public MeshFilter ccItems_Wrench_01_MeshFilter { get { return this.mItems_Wrench_01_MeshFilter; } }
    public MeshRenderer ccItems_Wrench_01_MeshRenderer { get { return this.mItems_Wrench_01_MeshRenderer; } }
    public GameObject ccItems_GolfClub_01 { get { return this.mItems_GolfClub_01; } }
    public Transform ccItems_GolfClub_01Transform { get { return this.mItems_GolfClub_01Transform; } }
    public Transform ccItems_GolfClub_01_Transform { get { return this.mItems_GolfClub_01_Transform; } }
    public MeshFilter ccItems_GolfClub_01_MeshFilter { get { return this.mItems_GolfClub_01_MeshFilter; } }
    public MeshRenderer ccItems_GolfClub_01_MeshRenderer { get { return this.mItems_GolfClub_01_MeshRenderer; } }
    public GameObject ccItems_Spanner_01 { get { return this.mItems_Spanner_01; } }
    public Transform ccItems_Spanner_01Transform { get { return this.mItems_Spanner_01Transform; } }
    public Transform ccItems_Spanner_01_Transform { get { return this.mItems_Spanner_01_Transform; } }
    public MeshFilter ccItems_Spanner_01_MeshFilter { get { return this.mItems_Spanner_01_MeshFilter; } }
    public MeshRenderer ccItems_Spanner_01_MeshRenderer { get { return this.mItems_Spanner_01_MeshRenderer; } }
    public GameObject ccLightMesh { get { return this.mLightMesh; } }
    public Transform ccLightMeshTransform { get { return this.mLightMeshTransform; } }
    public Transform ccLightMesh_Transform { get { return this.mLightMesh_Transform; } }
    public MeshFilter ccLightMesh_MeshFilter { get { return this.mLightMesh_MeshFilter; } }
    public MeshRenderer ccLightMesh_MeshRenderer { get { return this.mLightMesh_MeshRenderer; } }
    public GameObject ccEventSystem { get { return this.mEventSystem; } }
    public Transform ccEventSystemTransform { get { return this.mEventSystemTransform; } }
    public Transform ccEventSystem_Transform { get { return this.mEventSystem_Transform; } }
    public UnityEngine.EventSystems.EventSystem ccEventSystem_EventSystem { get { return this.mEventSystem_EventSystem; } }
    public UnityEngine.EventSystems.StandaloneInputModule ccEventSystem_StandaloneInputModule { get { return this.mEventSystem_StandaloneInputModule; } }

    /// <summary>
    /// Rebuilds the preview state from stored data. The customer's saved selectMotorcycleIndex is
    /// the default, and any motorcycle whose ccSelect flag is set overrides it. When several are
    /// flagged, the last one in list order wins and also becomes the panel's preview.
    /// </summary>
    private void ResetPreview()
    {
        // Counters and drag tracking are cleared before the scan so that a later touch starts from
        // a clean offset.
        this.mCount = 0;
        this.mLastTouchScreenPosX = 0f;
        this.mLastPreviewMotorcycle = null;
        this.selectIndex = PlayerData.GetCustomer().selectMotorcycleIndex;
        MotorcycleResource motorcycleResource = MotorcycleResource.ccInstance;
        int count = motorcycleResource.ccMotorcycles.Count;
        for (int i = 0; i < count; i++)
        {
            if (motorcycleResource.ccMotorcycles[i].ccSelect)
            {
                this.selectIndex = i;
                this.mShopMotorItemAttributePanel.previewMotorcycle = motorcycleResource.ccMotorcycles[i];
            }
            // Preview() runs for every motorcycle, flagged or not, so all of them are set up for
            // display.
            motorcycleResource.ccMotorcycles[i].Preview();
        }
    }

    /// <summary>
    /// Plain wrapper over mSelectIndex with no range check. Callers do their own wrapping with
    /// mCount.
    /// </summary>
    private int selectIndex
    {
        get
        {
            return this.mSelectIndex;
        }
        set
        {
            this.mSelectIndex = value;
        }
    }

    /// <summary>
    /// base.Awake runs first, then ResetPreview. The list lookup that follows needs ResetPreview to
    /// have set selectIndex, and that index must fall inside ccMotorcycles.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        this.ResetPreview();
        ConfigurationMotorcycle configurationMotorcycle = MotorcycleResource.ccInstance.ccMotorcycles[this.selectIndex];
        // The tool and seat shown are those of the motorcycle at the restored index, before
        // OnClickLeft shifts it.
        MotorcycleResource.ccInstance.ShowToolResource(configurationMotorcycle.ccToolId);
        MotorcycleResource.ccInstance.ShowSeatResource(configurationMotorcycle.ccSeatId);
        // OnClickLeft plays the use sound and moves the selection one step left when it is above
        // 0. For example, 2 becomes 1 and 0 stays 0.
        this.OnClickLeft();
    }

    /// <summary>
    /// Identifies this scene to SceneBase as the motorcycle_scene page.
    /// </summary>
    protected override SceneBase.Page page
    {
        get
        {
            return SceneBase.Page.motorcycle_scene;
        }
    }

    /// <summary>
    /// Plays the use sound, then moves the selection one step lower. It stops at 0 and does not
    /// wrap to the end.
    /// </summary>
    private void OnClickLeft()
    {
        SoundPlayer.ccInstance.ccUsePlay.Play();
        if (this.mSelectIndex > 0)
        {
            this.selectIndex--;
        }
    }

    /// <summary>
    /// Plays the use sound, then moves the selection one step higher while it is below mCount - 1.
    /// When mCount is 0 or 1 that bound is at most 0, so the index does not move.
    /// </summary>
    private void OnClickRight()
    {
        SoundPlayer.ccInstance.ccUsePlay.Play();
        if (this.mSelectIndex < this.mCount - 1)
        {
            this.selectIndex++;
        }
    }

    private void OnClickPlay()
    {
        // += appends, so each call adds one more OnPlayTransitionComplete to the curtain's
        // completion callback. Two clicks before the transition finishes mean two invocations.
        TransitionBlackCurtain.mInstance.ccOnComplete += this.OnPlayTransitionComplete;
        // The completion handler is subscribed before the transition starts, so it is registered
        // before the curtain can finish.
        TransitionBlackCurtain.mInstance.BeginTransition();
    }

    /// <summary>
    /// Hides every shop tag, then finds the first motorcycle still flagged ccSelect and selects it.
    /// ResetPreview then recomputes the selection from customer data and the flags and previews
    /// every motorcycle again. If nothing is flagged, no reset happens.
    /// </summary>
    private void OnGemBuyFailed()
    {
        this.mShopTagBox.HideAll();
        List<ConfigurationMotorcycle> list = MotorcycleResource.ccInstance.ccMotorcycles;
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            if (list[i].ccSelect)
            {
                this.selectIndex = i;
                this.ResetPreview();
                break;
            }
        }
    }

    /// <summary>
    /// The ShopData argument is ignored, and an upgrade simply sends the scene to loading.
    /// </summary>
    private void OnUpgraded(ShopData sd)
    {
        this.GoLoading();
    }

    /// <summary>
    /// Plays the go-back sound before handing control to SceneBase.GoBack with the flags false and
    /// true.
    /// </summary>
    private void OnClickGoback()
    {
        SoundPlayer.ccInstance.ccGoBack.Play();
        GoBack(false, true);
    }

    /// <summary>
    /// Maps the pointer's x position to a range from -1 to 1 across the canvas rect width. With a
    /// width of 1000, x 750 gives 0.75, which becomes (0.75 - 0.5) * 2 = 0.5. x 0 gives -1 and x
    /// 500 gives 0.
    /// </summary>
    private float GetOffset(PointerEventData ped)
    {
        float fraction = ped.position.x / this.ccCanvas_RectTransform.rect.width;
        return (fraction - 0.5f) * 2f;
    }

    /// <summary>
    /// On touch-down, records the starting offset. It then moves selectIndex forward past bodies
    /// whose local z is above 72, and then backward past bodies whose local z is above 0. Both
    /// scans skip null previews and stop at the first body that passes the test.
    /// </summary>
    private void OnTouchScreenBegin(PointerEventData ped)
    {
        // Stored so the first drag event measures movement from the touch-down point rather than
        // from a stale value.
        this.mLastTouchScreenPosX = this.GetOffset(ped);
        int count = this.mCount;
        for (int i = 0; i < count; i++)
        {
            // The modulo wraps the forward lookup. With mCount 4, selectIndex 3 and i 1, the slot
            // is (3 + 1) % 4 = 0.
            PreviewMotorcycle previewMotorcycle = MotorcycleResource.ccInstance.ccPreviewMotorcycles[(this.selectIndex + i) % this.mCount];
            if (previewMotorcycle != null)
            {
                float localZ = previewMotorcycle.ccMotorcycleBody_Transform.localPosition.z;
                // The first body at or below local z 72 ends the scan. Bodies above it push the
                // selection one step forward, wrapping at mCount.
                if (localZ <= 72f)
                {
                    break;
                }
                this.selectIndex = (this.selectIndex + 1) % this.mCount;
            }
        }
        for (int j = 0; j < this.mCount; j++)
        {
            // Walks backward from the selection, adding mCount once when the index goes negative.
            // With mCount 4, selectIndex 1 and j 2, index is -1, which becomes 3.
            int index = this.selectIndex - j;
            if (index < 0)
            {
                index += this.mCount;
            }
            PreviewMotorcycle previewMotorcycle = MotorcycleResource.ccInstance.ccPreviewMotorcycles[index];
            if (previewMotorcycle != null)
            {
                float localZ = previewMotorcycle.ccMotorcycleBody_Transform.localPosition.z;
                // The first body at or below local z 0 ends the backward scan, leaving the
                // selection where it is.
                if (localZ <= 0f)
                {
                    break;
                }
                // After stepping back, the scan continues while mSelectIndex stays below mCount -
                // 1. Otherwise the selection resets to 0, the last preview is cleared and the scan
                // stops.
                this.selectIndex--;
                if (this.mSelectIndex < this.mCount - 1)
                {
                    continue;
                }
                this.selectIndex = 0;
                this.mLastPreviewMotorcycle = null;
                break;
            }
        }
    }

    /// <summary>
    /// Converts pointer movement into a signed step count, updates the attribute panel from the
    /// first near body, rotates selectIndex by the step and lets SwitchMotorcycle reposition the
    /// motorcycles from there.
    /// </summary>
    private void OnDragScreen(PointerEventData ped)
    {
        // The stored offset is replaced right away, so each drag event measures only the movement
        // since the previous one.
        float offset = this.GetOffset(ped);
        float delta = offset - this.mLastTouchScreenPosX;
        this.mLastTouchScreenPosX = offset;
        // The step is 30 times the square of the movement, with the movement's sign. A delta of 0.2
        // gives 0.04 * 30 = 1.2, and the int cast on the step below keeps 1 of it. A delta under
        // about 0.18 truncates to no step.
        delta *= Mathf.Abs(delta) * 30f;
        // Forward scan from the current selection. index stays unwrapped for the checks below,
        // while the array lookup wraps it with mCount.
        int count = this.mCount;
        for (int i = 0; i < count; i++)
        {
            int index = this.selectIndex + i;
            PreviewMotorcycle previewMotorcycle = MotorcycleResource.ccInstance.ccPreviewMotorcycles[index % this.mCount];
            if (previewMotorcycle != null)
            {
                float z = previewMotorcycle.ccMotorcycleBody_Transform.localPosition.z;
                if (z <= 72f)
                {
                    // The panel is updated only for absolute index 0 or when HaveAllMotorcycles()
                    // returns true. Either way, the scan stops at the first body with local z at or below
                    // 72.
                    if (index == 0 || HaveAllMotorcycles())
                    {
                        // index can be negative only when selectIndex itself is negative.
                        if (index < 0)
                        {
                            previewMotorcycle.ccShopMotorItemAttribute.ccEnable = true;
                        }
                        else if (this.mShopMotorItemAttributePanel.previewMotorcycle == previewMotorcycle)
                        {
                            // When the panel already shows this body, mCount is zeroed and the
                            // method returns early. selectIndex keeps its value and
                            // SwitchMotorcycle is not called for this event.
                            this.mCount = 0;
                            return;
                        }
                        // Points the panel at the newly reached body, so its attributes show while
                        // it comes forward.
                        this.mShopMotorItemAttributePanel.previewMotorcycle = previewMotorcycle;
                    }
                    break;
                }
            }
        }
        // Adding mCount after the first modulo keeps the result non-negative for any step. For
        // example, with mCount 5, index 0 and step 1: ((0 - 1) % 5 + 5) % 5 = 4.
        this.selectIndex = ((this.selectIndex - (int)delta) % this.mCount + this.mCount) % this.mCount;
        // Each offset from the new selection goes to SwitchMotorcycle unwrapped, with the flag
        // true. The index it returns picks the preview whose depth is checked.
        for (int j = 0; j < this.mCount; j++)
        {
            int motorcycleIndex = this.selectIndex + j;
            int finalIndex = MotorcycleResource.ccInstance.SwitchMotorcycle(motorcycleIndex, true);
            PreviewMotorcycle previewMotorcycle = MotorcycleResource.ccInstance.ccPreviewMotorcycles[finalIndex];
            if (previewMotorcycle != null)
            {
                float z = previewMotorcycle.ccMotorcycleBody_Transform.localPosition.z;
                if (z <= 0f)
                {
                    // If the first body at or below local z 0 was reached through an index past
                    // the last slot, the selection resets to 0 and the last preview is cleared.
                    // For example, with mCount 3, selectIndex 2 and j 1, motorcycleIndex 3
                    // triggers the reset.
                    if (motorcycleIndex > this.mCount - 1)
                    {
                        this.selectIndex = 0;
                        this.mLastPreviewMotorcycle = null;
                    }
                    break;
                }
            }
        }
        // Zeroed after every drag that runs to the end, the same as the early return above.
        this.mCount = 0;
    }

    /// <summary>
    /// On release, may tween this scene's own transform to a world position derived from one body.
    /// The forward scan acts on the first body at or below local z 72 whose attribute is enabled,
    /// and the backward scan acts on the first body at or below z 0 that is still above its
    /// mReadyZ. Both tweens can start on the same release.
    /// </summary>
    private void OnTouchScreenEnd(PointerEventData ped)
    {
        // Cleared before the scans, so no earlier preview reference survives the release.
        this.mLastPreviewMotorcycle = null;
        int count = this.mCount;
        for (int i = 0; i < count; i++)
        {
            PreviewMotorcycle previewMotorcycle = MotorcycleResource.ccInstance.ccPreviewMotorcycles[(this.selectIndex + i) % this.mCount];
            if (previewMotorcycle != null)
            {
                float z = previewMotorcycle.ccMotorcycleBody_Transform.localPosition.z;
                if (z <= 72f)
                {
                    if (previewMotorcycle.ccShopMotorItemAttribute.ccEnable)
                    {
                        // The target comes from the body's transform. The tween moves this
                        // component's transform, not the body's.
                        Vector3 pos = TableToWorldPosition(previewMotorcycle.ccMotorcycleBody_Transform);
                        // Tween runs 0.6 seconds with OutExpo easing and no delay.
                        // SetUpdate(false) keeps it on the regular update, so it follows
                        // Time.timeScale. SetAutoKill(true) lets DOTween release it once it
                        // completes.
                        TweenParams par = new TweenParams();
                        par.SetDelay(0f);
                        par.SetEase(Ease.OutExpo);
                        par.SetUpdate(false);
                        par.SetAutoKill(true);
                        transform.DOMove(pos, 0.6f).SetAs(par);
                    }
                    break;
                }
            }
        }
        for (int j = 0; j < this.mCount; j++)
        {
            // Adding mCount before the modulo keeps the index non-negative for j up to mCount
            // while selectIndex is not negative. With mCount 5, selectIndex 1 and j 3, (1 - 3 + 5)
            // % 5 = 3.
            PreviewMotorcycle previewMotorcycle = MotorcycleResource.ccInstance.ccPreviewMotorcycles[(this.selectIndex - j + this.mCount) % this.mCount];
            if (previewMotorcycle != null)
            {
                float z = previewMotorcycle.ccMotorcycleBody_Transform.localPosition.z;
                if (z <= 0f)
                {
                    // Tweens only when the body sits between its mReadyZ and 0, that is, not yet
                    // back at its ready depth. A body at or below mReadyZ ends the scan without a
                    // tween.
                    if (z > previewMotorcycle.ccMotorcycleBody.mReadyZ)
                    {
                        Vector3 pos = TableToWorldPosition(previewMotorcycle.ccMotorcycleBody_Transform);
                        TweenParams par = new TweenParams();
                        par.SetDelay(0f);
                        par.SetEase(Ease.OutExpo);
                        par.SetUpdate(false);
                        par.SetAutoKill(true);
                        transform.DOMove(pos, 0.6f).SetAs(par);
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Runs the base update first, then syncs the preview raycasters.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        foreach (PreviewMotorcycle previewMotorcycle in MotorcycleResource.ccInstance.ccPreviewMotorcycles)
        {
            if (previewMotorcycle != null)
            {
                // Each frame, every non-null preview's raycaster is enabled only while the
                // full-screen event object is active in the hierarchy, so the preview UI takes
                // pointer input only in that state.
                previewMotorcycle.ccGraphicRaycaster.enabled = ccFullScreenEvent.activeInHierarchy;
            }
        }
    }
}
