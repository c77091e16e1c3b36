/*
 * Builds the player's health bar on the race HUD from a prefab and caches its nodes. Create
 * instantiates the prefab under the given parent and hands it the player. MapComponent looks up
 * rootNode, then HPImage and HP beneath it, and stores each node's transform, object and
 * components in fields.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class GameSceneBloodGroove
{
    /// <summary>
    /// Built under parent (the race's canvas) for player; Awake binds the view's nodes.
    /// </summary>
    public static GameSceneBloodGroove Create(Transform parent, Motorcycle player)
    {
        // If Prefabs/UI/GameSceneBloodGroove cannot be loaded, Resources.Load gives null and
        // Instantiate throws.
        GameObject go = Instantiate(Resources.Load<GameObject>("Prefabs/UI/GameSceneBloodGroove"), parent);
        go.name = "GameSceneBloodGroove";
        // The prefab must carry this component on its root object, because the next line writes to
        // the result.
        GameSceneBloodGroove component = go.GetComponent<GameSceneBloodGroove>();
        // When the prefab is active, Awake runs inside Instantiate, before this assignment, so
        // player is still unset during Awake.
        component.player = player;
        return component;
    }

    private void MapComponent()
    {
        this.mGameSceneBloodGroove = gameObject;
        this.mGameSceneBloodGrooveTransform = transform;
        this.mGameSceneBloodGroove_RectTransform = GetComponent<RectTransform>();
        this.mGameSceneBloodGroove_CanvasGroup = GetComponent<CanvasGroup>();
        // Transform.Find with a plain name matches direct children only. rootNode must sit right
        // under this object, and HPImage and HP right under rootNode. A renamed or moved node
        // makes Find return null and the .gameObject access that follows throw.
        this.mrootNodeTransform = transform.Find("rootNode");
        this.mrootNode = this.mrootNodeTransform.gameObject;
        this.mrootNode_RectTransform = this.mrootNode.GetComponent<RectTransform>();
        this.mrootNode_CanvasRenderer = this.mrootNode.GetComponent<CanvasRenderer>();
        this.mrootNode_Image = this.mrootNode.GetComponent<Image>();
        this.mHPImageTransform = this.mrootNodeTransform.Find("HPImage");
        this.mHPImage = this.mHPImageTransform.gameObject;
        this.mHPImage_RectTransform = this.mHPImage.GetComponent<RectTransform>();
        this.mHPImage_CanvasRenderer = this.mHPImage.GetComponent<CanvasRenderer>();
        this.mHPImage_Image = this.mHPImage.GetComponent<Image>();
        this.mHPTransform = this.mrootNodeTransform.Find("HP");
        this.mHP = this.mHPTransform.gameObject;
        this.mHP_RectTransform = this.mHP.GetComponent<RectTransform>();
        this.mHP_CanvasRenderer = this.mHP.GetComponent<CanvasRenderer>();
        this.mHP_Text = this.mHP.GetComponent<Text>();
    }
}
