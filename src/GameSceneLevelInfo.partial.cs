/*
 * Looks up the level-info view's parts by node name when it starts: the main camera, then the boss
 * HP bar and the in-game progress nodes if the view has them, then the AI info box with its name,
 * HP, death line and fly-number nodes, which it hides. FindNode does every lookup by scanning the
 * whole subtree, inactive nodes included.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class GameSceneLevelInfo
{
    /// <summary>
    /// The root's Animator (play, show, hold, hide).
    /// </summary>
    private Animator levelInfoAni { get { return gameObject.GetComponent<Animator>(); } }

    /// <summary>
    /// Binds the nodes Update and ShowAttackAI use, from this view and the level-info view SetType
    /// put under it; the nodes of the other level types stay null.
    /// </summary>
    private void Start(){
        this.mMainCamera = Camera.main;
        // The race's canvas is Screen Space Overlay, drawn by no camera.
        this.mCanvasCamera = null;
        // bossHpBG is optional, but a view that has it must also have bossHp, because bossHp's
        // transform is read without a null check.
        this.mbossHpBG = FindNode("bossHpBG");
        if (this.mbossHpBG != null)
        {
            this.mbossHpBGTransform = this.mbossHpBG.transform;
            this.mbossHpBG_RectTransform = this.mbossHpBG.GetComponent<RectTransform>();
            this.mbossHpBG_Image = this.mbossHpBG.GetComponent<Image>();
            this.mbossHp = FindNode("bossHp");
            this.mbossHpTransform = this.mbossHp.transform;
            this.mbossHp_RectTransform = this.mbossHp.GetComponent<RectTransform>();
            this.mbossHp_Image = this.mbossHp.GetComponent<Image>();
        }
        // The inGameNode group follows the same rule: once inGameNode exists, gameProgress must
        // exist too.
        this.minGameNode = FindNode("inGameNode");
        if (this.minGameNode != null)
        {
            this.minGameNodeTransform = this.minGameNode.transform;
            this.minGameNode_RectTransform = this.minGameNode.GetComponent<RectTransform>();
            this.mgameProgress = FindNode("gameProgress");
            this.mgameProgressTransform = this.mgameProgress.transform;
            this.mgameProgress_RectTransform = this.mgameProgress.GetComponent<RectTransform>();
            this.mgameProgress_Image = this.mgameProgress.GetComponent<Image>();
        }
        // The AI info box nodes are required: each is used at once, with no null check.
        this.maiInfoBox = FindNode("aiInfoBox");
        this.maiInfoBoxTransform = this.maiInfoBox.transform;
        this.maiInfoBox_RectTransform = this.maiInfoBox.GetComponent<RectTransform>();
        this.maiInfoBox_Image = this.maiInfoBox.GetComponent<Image>();
        this.maiInfoBox_CanvasGroup = this.maiInfoBox.GetComponent<CanvasGroup>();
        this.maiName = FindNode("aiName");
        this.maiNameTransform = this.maiName.transform;
        this.maiName_RectTransform = this.maiName.GetComponent<RectTransform>();
        this.maiName_Text = this.maiName.GetComponent<Text>();
        this.maiHp = FindNode("aiHp");
        this.maiHpTransform = this.maiHp.transform;
        this.maiHp_RectTransform = this.maiHp.GetComponent<RectTransform>();
        this.maiHp_Image = this.maiHp.GetComponent<Image>();
        this.maiDeathLine = FindNode("aiDeathLine");
        this.maiDeathLineTransform = this.maiDeathLine.transform;
        this.maiDeathLine_RectTransform = this.maiDeathLine.GetComponent<RectTransform>();
        this.maiDeathLine_Image = this.maiDeathLine.GetComponent<Image>();
        this.maiFlyNumber = FindNode("aiFlyNumber");
        this.maiFlyNumberTransform = this.maiFlyNumber.transform;
        this.maiFlyNumber_RectTransform = this.maiFlyNumber.GetComponent<RectTransform>();
        this.maiFlyNumber_Text = this.maiFlyNumber.GetComponent<Text>();
        this.maiFlyNumber_Outline = this.maiFlyNumber.GetComponent<Outline>();
        // The box is hidden only after all its parts are bound. Because FindNode includes inactive
        // nodes, later lookups still find the box while it is hidden.
        this.maiInfoBox.SetActive(false);
    }

    /// <summary>
    /// The first node of the name at any depth under this view, or null.
    /// </summary>
    private GameObject FindNode(string nodeName){
        // Passing true includes inactive nodes, and the list starts with this view's own
        // transform. Nodes come in hierarchy order, so when two share a name, the one earlier in
        // that order wins. Each call builds a new array of the whole subtree.
        foreach (Transform t in GetComponentsInChildren<Transform>(true))
        {
            if (t.name == nodeName)
                return t.gameObject;
        }
        // Returns null when no node has the name. The optional groups above depend on this result.
        return null;
    }
}
