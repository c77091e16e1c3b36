/*
 * Completes the garage scene's class. MapComponent overrides the base class's version: it caches
 * the scene's hierarchy into fields, creates the bottom-page panels, and routes button and swipe
 * input to this class's handlers. Those handlers change selectIndex. LateUpdate watches
 * selectIndex and, once per change, brings the chosen bike to the front and refreshes the bottom
 * page. MotorcycleResource.ccInstance is shared with the rest of the garage: it holds the preview
 * bikes by index, receives this scene's motor root, and is told which bike to switch to.
 */
using UnityEngine;

/// <summary>
/// The garage's other half: its view bound to the fields, the inputs wired to the handlers, and
/// the bottom page kept on the bike in front.
/// </summary>
public partial class MotorcycleScene
{
    /// <summary>
    /// Binds every field from the scene's view by child name, makes the attribute panel and the tag
    /// box on the bottom page, and wires the buttons, the panel and the full-screen swipe layer.
    /// </summary>
    protected override void MapComponent()
    {
        // Every later lookup starts from the root cached here.
        this.mMotorcycleScene = this.gameObject;
        this.mMotorcycleSceneTransform = this.transform;
        // GetComponent<Transform> gives the same transform as mMotorcycleSceneTransform; both
        // fields are kept.
        this.mMotorcycleScene_Transform = this.mMotorcycleScene.GetComponent<Transform>();
        // Looks up a MotorcycleScene on this object; it is this component when only one is
        // attached.
        this.mMotorcycleScene_MotorcycleScene = this.mMotorcycleScene.GetComponent<MotorcycleScene>();

        // Transform.Find with a plain name matches direct children only, so Canvas, Art3D and
        // EventSystem must be children of the scene root. A missing or renamed child gives null,
        // and the .gameObject access after it throws.
        this.mCanvasTransform = this.mMotorcycleSceneTransform.Find("Canvas");
        this.mCanvas = this.mCanvasTransform.gameObject;
        this.mCanvas_RectTransform = this.mCanvas.GetComponent<RectTransform>();
        this.mCanvas_Canvas = this.mCanvas.GetComponent<Canvas>();
        // The UI types are written with full namespaces, since this half only has a using for
        // UnityEngine.
        this.mCanvas_CanvasScaler = this.mCanvas.GetComponent<UnityEngine.UI.CanvasScaler>();
        this.mCanvas_GraphicRaycaster = this.mCanvas.GetComponent<UnityEngine.UI.GraphicRaycaster>();

        // FullScreenEvent is a child of Canvas. Its UGUIEvent receives the swipe handlers attached
        // at the end of this method, so the object must carry one.
        this.mFullScreenEventTransform = this.mCanvasTransform.Find("FullScreenEvent");
        this.mFullScreenEvent = this.mFullScreenEventTransform.gameObject;
        this.mFullScreenEvent_RectTransform = this.mFullScreenEvent.GetComponent<RectTransform>();
        this.mFullScreenEvent_CanvasRenderer = this.mFullScreenEvent.GetComponent<CanvasRenderer>();
        this.mFullScreenEvent_Image = this.mFullScreenEvent.GetComponent<UnityEngine.UI.Image>();
        this.mFullScreenEvent_UGUIEvent = this.mFullScreenEvent.GetComponent<UGUIEvent>();

        // BottomPage is the parent of the arrows, goback, name and tagBox, which are all looked up
        // directly under it. The attribute panel is created under it as well.
        this.mBottomPageTransform = this.mCanvasTransform.Find("BottomPage");
        this.mBottomPage = this.mBottomPageTransform.gameObject;
        this.mBottomPage_RectTransform = this.mBottomPage.GetComponent<RectTransform>();
        this.mBottomPage_CanvasGroup = this.mBottomPage.GetComponent<CanvasGroup>();

        // The arrows and goback each need a CustomButton, whose onClick is assigned below.
        this.mrightArrowTransform = this.mBottomPageTransform.Find("rightArrow");
        this.mrightArrow = this.mrightArrowTransform.gameObject;
        this.mrightArrow_RectTransform = this.mrightArrow.GetComponent<RectTransform>();
        this.mrightArrow_CanvasRenderer = this.mrightArrow.GetComponent<CanvasRenderer>();
        this.mrightArrow_Image = this.mrightArrow.GetComponent<UnityEngine.UI.Image>();
        this.mrightArrow_CustomButton = this.mrightArrow.GetComponent<CustomButton>();

        this.mleftArrowTransform = this.mBottomPageTransform.Find("leftArrow");
        this.mleftArrow = this.mleftArrowTransform.gameObject;
        this.mleftArrow_RectTransform = this.mleftArrow.GetComponent<RectTransform>();
        this.mleftArrow_CanvasRenderer = this.mleftArrow.GetComponent<CanvasRenderer>();
        this.mleftArrow_Image = this.mleftArrow.GetComponent<UnityEngine.UI.Image>();
        this.mleftArrow_CustomButton = this.mleftArrow.GetComponent<CustomButton>();

        this.mgobackTransform = this.mBottomPageTransform.Find("goback");
        this.mgoback = this.mgobackTransform.gameObject;
        this.mgoback_RectTransform = this.mgoback.GetComponent<RectTransform>();
        this.mgoback_CanvasRenderer = this.mgoback.GetComponent<CanvasRenderer>();
        this.mgoback_Image = this.mgoback.GetComponent<UnityEngine.UI.Image>();
        this.mgoback_CustomButton = this.mgoback.GetComponent<CustomButton>();

        // LateUpdate writes the shop name of the bike in front into this Text.
        this.mnameTransform = this.mBottomPageTransform.Find("name");
        this.mname = this.mnameTransform.gameObject;
        this.mname_RectTransform = this.mname.GetComponent<RectTransform>();
        this.mname_CanvasRenderer = this.mname.GetComponent<CanvasRenderer>();
        this.mname_Text = this.mname.GetComponent<UnityEngine.UI.Text>();
        this.mname_Shadow = this.mname.GetComponent<UnityEngine.UI.Shadow>();

        // Only the RectTransform is kept: ShopTagBox.Create builds the tag box under it.
        this.mtagBoxTransform = this.mBottomPageTransform.Find("tagBox");
        this.mtagBox = this.mtagBoxTransform.gameObject;
        this.mtagBox_RectTransform = this.mtagBox.GetComponent<RectTransform>();

        this.mPopupLayerTransform = this.mCanvasTransform.Find("PopupLayer");
        this.mPopupLayer = this.mPopupLayerTransform.gameObject;
        this.mPopupLayer_RectTransform = this.mPopupLayer.GetComponent<RectTransform>();

        // Art3D is the scene's 3D branch. MainCamera, MotorRoot and Room are found directly under
        // it, and the props directly under Room.
        this.mArt3DTransform = this.mMotorcycleSceneTransform.Find("Art3D");
        this.mArt3D = this.mArt3DTransform.gameObject;
        this.mArt3D_Transform = this.mArt3D.GetComponent<Transform>();

        this.mMainCameraTransform = this.mArt3DTransform.Find("MainCamera");
        this.mMainCamera = this.mMainCameraTransform.gameObject;
        this.mMainCamera_Transform = this.mMainCamera.GetComponent<Transform>();
        this.mMainCamera_Camera = this.mMainCamera.GetComponent<Camera>();

        // TableToWorldPosition measures bike positions from MotorRoot. The same transform is
        // handed to MotorcycleResource below.
        this.mMotorRootTransform = this.mArt3DTransform.Find("MotorRoot");
        this.mMotorRoot = this.mMotorRootTransform.gameObject;
        this.mMotorRoot_Transform = this.mMotorRoot.GetComponent<Transform>();

        this.mRoomTransform = this.mArt3DTransform.Find("Room");
        this.mRoom = this.mRoomTransform.gameObject;
        this.mRoom_Transform = this.mRoom.GetComponent<Transform>();

        // Each prop is found by its exact object name under Room. Renaming or moving one in the
        // scene makes this method throw at its lookup, and the lookups after it never run.
        this.mItems_Hammer_01Transform = this.mRoomTransform.Find("Items_Hammer_01");
        this.mItems_Hammer_01 = this.mItems_Hammer_01Transform.gameObject;
        this.mItems_Hammer_01_Transform = this.mItems_Hammer_01.GetComponent<Transform>();
        this.mItems_Hammer_01_MeshFilter = this.mItems_Hammer_01.GetComponent<MeshFilter>();
        this.mItems_Hammer_01_MeshRenderer = this.mItems_Hammer_01.GetComponent<MeshRenderer>();

        this.mhandleTransform = this.mRoomTransform.Find("handle");
        this.mhandle = this.mhandleTransform.gameObject;
        this.mhandle_Transform = this.mhandle.GetComponent<Transform>();
        this.mhandle_MeshFilter = this.mhandle.GetComponent<MeshFilter>();
        this.mhandle_MeshRenderer = this.mhandle.GetComponent<MeshRenderer>();

        this.mhandle01Transform = this.mRoomTransform.Find("handle01");
        this.mhandle01 = this.mhandle01Transform.gameObject;
        this.mhandle01_Transform = this.mhandle01.GetComponent<Transform>();
        this.mhandle01_MeshFilter = this.mhandle01.GetComponent<MeshFilter>();
        this.mhandle01_MeshRenderer = this.mhandle01.GetComponent<MeshRenderer>();

        this.mwheelTransform = this.mRoomTransform.Find("wheel");
        this.mwheel = this.mwheelTransform.gameObject;
        this.mwheel_Transform = this.mwheel.GetComponent<Transform>();
        this.mwheel_MeshFilter = this.mwheel.GetComponent<MeshFilter>();
        this.mwheel_MeshRenderer = this.mwheel.GetComponent<MeshRenderer>();

        this.mSHW_Ceiling_01_03Transform = this.mRoomTransform.Find("SHW_Ceiling_01_03");
        this.mSHW_Ceiling_01_03 = this.mSHW_Ceiling_01_03Transform.gameObject;
        this.mSHW_Ceiling_01_03_Transform = this.mSHW_Ceiling_01_03.GetComponent<Transform>();
        this.mSHW_Ceiling_01_03_MeshFilter = this.mSHW_Ceiling_01_03.GetComponent<MeshFilter>();
        this.mSHW_Ceiling_01_03_MeshRenderer = this.mSHW_Ceiling_01_03.GetComponent<MeshRenderer>();

        this.mSHW_Floor_01_01Transform = this.mRoomTransform.Find("SHW_Floor_01_01");
        this.mSHW_Floor_01_01 = this.mSHW_Floor_01_01Transform.gameObject;
        this.mSHW_Floor_01_01_Transform = this.mSHW_Floor_01_01.GetComponent<Transform>();
        this.mSHW_Floor_01_01_MeshFilter = this.mSHW_Floor_01_01.GetComponent<MeshFilter>();
        this.mSHW_Floor_01_01_MeshRenderer = this.mSHW_Floor_01_01.GetComponent<MeshRenderer>();

        this.mSHW_Wall_01_01Transform = this.mRoomTransform.Find("SHW_Wall_01_01");
        this.mSHW_Wall_01_01 = this.mSHW_Wall_01_01Transform.gameObject;
        this.mSHW_Wall_01_01_Transform = this.mSHW_Wall_01_01.GetComponent<Transform>();
        this.mSHW_Wall_01_01_MeshFilter = this.mSHW_Wall_01_01.GetComponent<MeshFilter>();
        this.mSHW_Wall_01_01_MeshRenderer = this.mSHW_Wall_01_01.GetComponent<MeshRenderer>();

        this.mSHW_Rack_02_01Transform = this.mRoomTransform.Find("SHW_Rack_02_01");
        this.mSHW_Rack_02_01 = this.mSHW_Rack_02_01Transform.gameObject;
        this.mSHW_Rack_02_01_Transform = this.mSHW_Rack_02_01.GetComponent<Transform>();
        this.mSHW_Rack_02_01_MeshFilter = this.mSHW_Rack_02_01.GetComponent<MeshFilter>();
        this.mSHW_Rack_02_01_MeshRenderer = this.mSHW_Rack_02_01.GetComponent<MeshRenderer>();

        this.mItems_ToolBox_01Transform = this.mRoomTransform.Find("Items_ToolBox_01");
        this.mItems_ToolBox_01 = this.mItems_ToolBox_01Transform.gameObject;
        this.mItems_ToolBox_01_Transform = this.mItems_ToolBox_01.GetComponent<Transform>();
        this.mItems_ToolBox_01_MeshFilter = this.mItems_ToolBox_01.GetComponent<MeshFilter>();
        this.mItems_ToolBox_01_MeshRenderer = this.mItems_ToolBox_01.GetComponent<MeshRenderer>();

        this.mItems_WaterBottle_02Transform = this.mRoomTransform.Find("Items_WaterBottle_02");
        this.mItems_WaterBottle_02 = this.mItems_WaterBottle_02Transform.gameObject;
        this.mItems_WaterBottle_02_Transform = this.mItems_WaterBottle_02.GetComponent<Transform>();
        this.mItems_WaterBottle_02_MeshFilter = this.mItems_WaterBottle_02.GetComponent<MeshFilter>();
        this.mItems_WaterBottle_02_MeshRenderer = this.mItems_WaterBottle_02.GetComponent<MeshRenderer>();

        this.mItems_ToolBox_02Transform = this.mRoomTransform.Find("Items_ToolBox_02");
        this.mItems_ToolBox_02 = this.mItems_ToolBox_02Transform.gameObject;
        this.mItems_ToolBox_02_Transform = this.mItems_ToolBox_02.GetComponent<Transform>();
        this.mItems_ToolBox_02_MeshFilter = this.mItems_ToolBox_02.GetComponent<MeshFilter>();
        this.mItems_ToolBox_02_MeshRenderer = this.mItems_ToolBox_02.GetComponent<MeshRenderer>();

        this.mItems_Wrench_01Transform = this.mRoomTransform.Find("Items_Wrench_01");
        this.mItems_Wrench_01 = this.mItems_Wrench_01Transform.gameObject;
        this.mItems_Wrench_01_Transform = this.mItems_Wrench_01.GetComponent<Transform>();
        this.mItems_Wrench_01_MeshFilter = this.mItems_Wrench_01.GetComponent<MeshFilter>();
        this.mItems_Wrench_01_MeshRenderer = this.mItems_Wrench_01.GetComponent<MeshRenderer>();

        this.mItems_GolfClub_01Transform = this.mRoomTransform.Find("Items_GolfClub_01");
        this.mItems_GolfClub_01 = this.mItems_GolfClub_01Transform.gameObject;
        this.mItems_GolfClub_01_Transform = this.mItems_GolfClub_01.GetComponent<Transform>();
        this.mItems_GolfClub_01_MeshFilter = this.mItems_GolfClub_01.GetComponent<MeshFilter>();
        this.mItems_GolfClub_01_MeshRenderer = this.mItems_GolfClub_01.GetComponent<MeshRenderer>();

        this.mItems_Spanner_01Transform = this.mRoomTransform.Find("Items_Spanner_01");
        this.mItems_Spanner_01 = this.mItems_Spanner_01Transform.gameObject;
        this.mItems_Spanner_01_Transform = this.mItems_Spanner_01.GetComponent<Transform>();
        this.mItems_Spanner_01_MeshFilter = this.mItems_Spanner_01.GetComponent<MeshFilter>();
        this.mItems_Spanner_01_MeshRenderer = this.mItems_Spanner_01.GetComponent<MeshRenderer>();

        this.mLightMeshTransform = this.mRoomTransform.Find("LightMesh");
        this.mLightMesh = this.mLightMeshTransform.gameObject;
        this.mLightMesh_Transform = this.mLightMesh.GetComponent<Transform>();
        this.mLightMesh_MeshFilter = this.mLightMesh.GetComponent<MeshFilter>();
        this.mLightMesh_MeshRenderer = this.mLightMesh.GetComponent<MeshRenderer>();

        // EventSystem is looked up under the scene root, not under Canvas.
        this.mEventSystemTransform = this.mMotorcycleSceneTransform.Find("EventSystem");
        this.mEventSystem = this.mEventSystemTransform.gameObject;
        this.mEventSystem_Transform = this.mEventSystem.GetComponent<Transform>();
        this.mEventSystem_EventSystem = this.mEventSystem.GetComponent<UnityEngine.EventSystems.EventSystem>();
        this.mEventSystem_StandaloneInputModule = this.mEventSystem.GetComponent<UnityEngine.EventSystems.StandaloneInputModule>();

        // The shared MotorcycleResource is given this scene's motor root before any panel or input
        // is set up.
        MotorcycleResource.ccInstance.ccMotorRoot = this.mMotorRootTransform;
        // The panel is made under BottomPage. Its play, failed gem purchase and upgrade events go
        // to this scene's handlers.
        this.mShopMotorItemAttributePanel = ShopMotorItemAttributePanel.Create(this.mBottomPageTransform);
        this.mShopMotorItemAttributePanel.onClickPlay += this.OnClickPlay;
        this.mShopMotorItemAttributePanel.onGemBuyFailed += this.OnGemBuyFailed;
        this.mShopMotorItemAttributePanel.onUpgraded += this.OnUpgraded;
        this.mShopTagBox = ShopTagBox.Create(this.mtagBoxTransform);

        // The swipe handlers zero mCount, so the motorcycles are counted again before each input.
        this.mleftArrow_CustomButton.onClick = this.OnClickLeft;
        // A lambda, so CountMotorcycles runs before OnClickRight on every click.
        this.mrightArrow_CustomButton.onClick = () => { this.CountMotorcycles(); this.OnClickRight(); };
        this.mgoback_CustomButton.onClick = this.OnClickGoback;
        // Each drag phase recounts the bikes and then passes its PointerEventData to its own
        // handler.
        this.mFullScreenEvent_UGUIEvent.onBeginDrag += ped => { this.CountMotorcycles(); this.OnTouchScreenBegin(ped); };
        this.mFullScreenEvent_UGUIEvent.onDrag += ped => { this.CountMotorcycles(); this.OnDragScreen(ped); };
        this.mFullScreenEvent_UGUIEvent.onEndDrag += ped => { this.CountMotorcycles(); this.OnTouchScreenEnd(ped); };
    }

    private void CountMotorcycles()
    {
        // Length counts every slot, including null ones that LateUpdate skips; for example, five
        // preview slots give 5.
        this.mCount = MotorcycleResource.ccInstance.ccPreviewMotorcycles.Length;
    }

    /// <summary>
    /// Whether the player has every motorcycle.
    /// </summary>
    private bool HaveAllMotorcycles()
    {
        // TrueForAll gives true for an empty list, so with no motorcycles this reports true.
        return MotorcycleResource.ccInstance.ccMotorcycles.TrueForAll(m => m.ccShopData.getted);
    }

    /// <summary>
    /// A body's place on the table (its position under the motor root), in world space.
    /// </summary>
    private Vector3 TableToWorldPosition(Transform body)
    {
        // Uses the body's localPosition as a point under MotorRoot, whatever its real parent is.
        // For example, local (2,0,0) with the root at world (10,0,0), unrotated and unscaled,
        // gives (12,0,0).
        return this.mMotorRootTransform.TransformPoint(body.localPosition);
    }

    /// <summary>
    /// Behind the black curtain: the bike in front becomes the player's motorcycle and the race
    /// loads.
    /// </summary>
    private void OnPlayTransitionComplete()
    {
        // The index is saved before loading because Map1Controller.Start picks the player's
        // motorcycle from selectMotorcycleIndex.
        PlayerData.GetCustomer().selectMotorcycleIndex = this.selectIndex;
        this.GoLoading();
    }

    /// <summary>
    /// After the frame's input: when the selection has moved to another bike, the bikes move so it
    /// stands in front, and the bottom page shows its name, tags and attributes. A selection the
    /// swipe scans left below zero is not followed.
    /// </summary>
    private void LateUpdate()
    {
        // A negative index would make the array access below throw, so nothing is updated until it
        // is back at zero or above.
        if (this.selectIndex < 0)
        {
            return;
        }
        MotorcycleResource motorcycleResource = MotorcycleResource.ccInstance;
        PreviewMotorcycle previewMotorcycle = motorcycleResource.ccPreviewMotorcycles[this.selectIndex];
        // Comparing with mLastPreviewMotorcycle makes the update run once per change; later frames
        // with the same bike return here. A null slot is skipped and leaves the page as it was.
        if (previewMotorcycle == null || previewMotorcycle == this.mLastPreviewMotorcycle)
        {
            return;
        }
        this.mLastPreviewMotorcycle = previewMotorcycle;
        motorcycleResource.SwitchMotorcycle(this.selectIndex, false);
        this.mname_Text.text = previewMotorcycle.ccShopData.name;
        this.mShopTagBox.shopData = previewMotorcycle.ccShopData;
        // The bike is switched and the name set first, then the tag box and the attribute panel
        // both take the same shop data.
        this.mShopMotorItemAttributePanel.shopData = previewMotorcycle.ccShopData;
    }
}
