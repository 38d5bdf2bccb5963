/*
 * Drives the shared on-screen panel: status sliders and labels, a row of bottom icon buttons, a
 * scrolling notification tape, a nested loading mask and an in-game web view for help pages. Awake
 * finds and caches the scene objects by name and hides everything. enable or defaultEnable then
 * shows the standard layout and sets the activated flag that the bottom-icon methods require. Icon
 * wraps each bottom button's visibility, tint, handler and new mark, and NotificationController
 * moves the tape label each frame from Update. startNowLoading and endNowLoading share a counter,
 * so overlapping loads keep the mask up until the last one ends.
 */
using System;
using CompilerGenerated;
using UnityEngine;
using System.Text;


[Serializable]
public class CommonPanelUI : NMHBehaviour
{
    /// <summary>
    /// A bottom button with a highlight child and an optional "new" mark. enable resets it to a
    /// plain, red-tinted state with no handler, which EnableBottomIcon then fills in.
    /// </summary>
    [Serializable]
    public class Icon : WindowChild.Button
    {
        public UnityEngine.GameObject highlight;
        protected bool isNew;
    
        public GameObject root
        {
            get
            {
                CommonPanelUI.Icon self_ = (CommonPanelUI.Icon)this;
                GameObject root_ = (GameObject)(self_.obj);
                return root_;
            }
        }
        
        public UISprite sprite
        {
            get
            {
                CommonPanelUI.Icon self_ = (CommonPanelUI.Icon)this;
                UISprite sprite_ = (UISprite)(self_.icon);
                return sprite_;
            }
        }
        /// <summary>
        /// Keeps base activation and this class's show/hide in step: true runs enable and false
        /// runs disable.
        /// </summary>
        public override void activate(bool b)
        {
            CommonPanelUI.Icon self_ = (CommonPanelUI.Icon)this;
            base.activate((bool)(b));
            if (b)
            {
                self_.enable();
            }
            else
            {
                self_.disable();
            }
        }
        
        /// <summary>
        /// Shows the icon, clears its new mark unless addNewMark set isNew, hides the highlight,
        /// tints the sprite red (200, 30, 31 out of 255) and removes every handler. Handlers must
        /// therefore be added after this call, as EnableBottomIcon does.
        /// </summary>
        public void enable()
        {
            CommonPanelUI.Icon self_ = (CommonPanelUI.Icon)this;
            NMHBehaviour.enableGameObject((GameObject)(self_.root));
            if (!(self_.isNew))
            {
                self_.delNewMark();
            }
            NMHBehaviour.disableGameObject((GameObject)(highlight));
            ((UIWidget)(self_.sprite)).color = new UnityEngine.Color(200 / 255f, 30 / 255f, 31 / 255f);
            self_.clearHandler();
        }
        
        /// <summary>
        /// Removes handlers before hiding, so a hidden icon keeps no callback.
        /// </summary>
        public void disable()
        {
            CommonPanelUI.Icon self_ = (CommonPanelUI.Icon)this;
            self_.clearHandler();
            NMHBehaviour.disableGameObject((GameObject)(self_.root));
        }
        
        /// <summary>
        /// Shows the highlight child and tints the sprite white, replacing the red that enable
        /// sets. The next enable undoes both.
        /// </summary>
        public void enableHighlight()
        {
            CommonPanelUI.Icon self_ = (CommonPanelUI.Icon)this;
            NMHBehaviour.enableGameObject((GameObject)(highlight));
            ((UIWidget)(self_.sprite)).color = new UnityEngine.Color(1f, 1f, 1f);
        }
        
        /// <summary>
        /// Expects a child named "new" under root. The isNew flag lets enable keep the mark
        /// visible.
        /// </summary>
        public void addNewMark()
        {
            CommonPanelUI.Icon self_ = (CommonPanelUI.Icon)this;
            self_.isNew = true;
            GameObject newMark_ = (GameObject)(ExtensionModule.FindByName(self_.root, "new"));
            newMark_.SetActiveRecursively(true);
        }
        
        public void delNewMark()
        {
            CommonPanelUI.Icon self_ = (CommonPanelUI.Icon)this;
            self_.isNew = false;
            GameObject newMark_ = (GameObject)(ExtensionModule.FindByName(self_.root, "new"));
            newMark_.SetActiveRecursively(false);
        }
    }
    
    /// <summary>
    /// Runs the tape text through four modes driven by update. Mode 0 places the label off the
    /// right edge, 1 scrolls it left, 2 holds it for three seconds and 3 scrolls it off the left.
    /// The cycle restarts for as long as active stays true.
    /// </summary>
    [Serializable]
    public class NotificationController
    {
        private bool active;
        private NMHLabel label;
        private UnityEngine.GameObject bg;
        private string text;
        private float length;
        private float orgx;
        private int mode = 0;
        private float timer = 0f;
        
        /// <summary>
        /// Must run before start or update; update returns early while label is null.
        /// </summary>
        public void init(NMHLabel _label, UnityEngine.GameObject _bg)
        {
            CommonPanelUI.NotificationController self_ = (CommonPanelUI.NotificationController)this;
            self_.label = (NMHLabel)(_label);
            self_.label.text = (string)(string.Empty);
            self_.bg = (UnityEngine.GameObject)(_bg);
            self_.orgx = (float)(((Component)self_.label).gameObject.transform.localPosition.x);
            self_.timer = 0f;
        }
        
        /// <summary>
        /// Hides the label and sets mode 0, so the next update places it off-screen to the right
        /// before showing it. Calling this again restarts the scroll with the new text.
        /// </summary>
        public void start(string s)
        {
            CommonPanelUI.NotificationController self_ = (CommonPanelUI.NotificationController)this;
            self_.active = true;
            self_.label.text = (string)(s);
            ((Component)self_.label).active = false;
            self_.mode = 0;
        }
        
        /// <summary>
        /// Stops movement only. The label keeps its position and visibility; DisableNotification
        /// also hides the tape.
        /// </summary>
        public void stop()
        {
            CommonPanelUI.NotificationController self_ = (CommonPanelUI.NotificationController)this;
            self_.active = false;
        }
    
        /// <summary>
        /// Moves the label's local x for one frame of dt seconds in a 640-unit-wide space, where
        /// pad is half the label's x scale. With pad 100, mode 0 puts x at 740. Mode 1 moves 640
        /// units per second and stops below -188 (-640 * 0.45 + 100), about 1.45 s later. Mode 2
        /// waits over 3 s. Mode 3 moves 320 units per second until x is below -740, about 1.7 s,
        /// then returns to mode 0.
        /// </summary>
        public void update(float dt)
        {
            CommonPanelUI.NotificationController self_ = (CommonPanelUI.NotificationController)this;
            if (((UnityEngine.Object)(self_.label)) == null)
            {
                return;
            }
            if (!(self_.active))
            {
                return;
            }
            int scrwidth_ = 640;
            float labelwidth_ = (float)(((Component)self_.label).gameObject.transform.localScale.x);
            float pad_ = (float)(labelwidth_ * 0.5f);
            float px_ = (float)(((Component)self_.label).gameObject.transform.localPosition.x);
            switch (self_.mode)
            {
            case 0:
            {
                px_ = (float)(((float)(scrwidth_ + pad_)));
                ((Component)self_.label).active = true;
                self_.mode = 1;
            }
            break;
            case 1:
            {
                px_ -= ((float)(scrwidth_)) * dt;
                if (px_ < (float)((((float)(((-(scrwidth_)))) * 0.45f + pad_))))
                {
                    self_.mode = 2;
                    self_.timer = 0f;
                }
            }
            break;
            case 2:
            {
                self_.timer += dt;
                if (self_.timer > 3f)
                {
                    self_.mode = 3;
                }
            }
            break;
            case 3:
            {
                px_ = (float)(px_ - ((float)(scrwidth_)) * 0.5f * dt);
                if (px_ < (float)((((float)(((-(scrwidth_)))) - pad_))))
                {
                    self_.mode = 0;
                    px_ = (float)(((float)(scrwidth_)) * 0.5f + pad_);
                }
            }
            break;
            default:
            {
                throw new Boo.Lang.PatternMatching.MatchError(new StringBuilder("`mode` failed to match `").Append(self_.mode).Append("`").ToString());
            }
            }
            // localPosition returns a Vector3 copy, so x is changed on the copy and the whole
            // vector is written back.
            float npx_ = (float)(px_);
            Vector3 tmp0_ = (Vector3)(((Component)self_.label).gameObject.transform.localPosition);
            float tmp1_ = (float)((tmp0_.x = npx_));
            Vector3 tmp2_ = (Vector3)(((Component)self_.label).gameObject.transform.localPosition = tmp0_);
        }
    }
    
    /// <summary>
    /// Widgets assigned in the Inspector and read through the English-named properties below.
    /// </summary>
    public UISlider 攻撃力スライダー;
    public UISlider 防御力スライダー;
    public UISlider 行動力スライダー;
    public UISlider 経験値スライダー;
    public UILabel お金;
    public UILabel 経験値;
    public UILabel レベル;
    public UIMessageSender ヘルプボタン;
    public UnityEngine.GameObject ロード中;
    public UnityEngine.GameObject メールアイコンルート;
    public UILabel メールラベル;
    public FullNowLoadingMask フル画面ロード中;
    public FullNowLoadingMask フェーダー;
    public bool debug;
    public string debugYellowTapeText = string.Empty;
    
    /// <summary>
    /// Set by setSumahoMenuNewMark. It is read only when EnableBottomIcon sets up an icon whose
    /// sprite is "icon_smaho".
    /// </summary>
    private bool sumahoNewMark = false;
    /// <summary>
    /// The number of icon indices that EnableBottomIcon and HightLightBottomIcon accept; 下部ボタン
    /// needs at least this many entries.
    /// </summary>
    protected int BOTTOM_ICON_NUM = 5;
    /// <summary>
    /// True between enable or defaultEnable and disable. Bottom-icon calls are ignored while it is
    /// false.
    /// </summary>
    private bool activated = false;
    
    private UnityEngine.GameObject root;
    private UnityEngine.GameObject bottomRoot;
    public CommonPanelUI.Icon[] 下部ボタン;
    private UnityEngine.GameObject infoBoard;
    private UnityEngine.GameObject topRoot;
    private UnityEngine.GameObject yellowTape;
    private UnityEngine.GameObject yellowBackground;
    private NMHLabel yellowTapeText;
    private UnityEngine.GameObject background;
    private bool backgroundActive = true;
    private UILabel labelActNum;
    private UILabel labelActTime;
    private UILabel labelAtkNum;
    private UILabel labelAtkTime;
    private UILabel labelDefNum;
    private UILabel labelDefTime;
    /// <summary>
    /// Depth of overlapping loads. The loading mask and the UI input lock stay on while it is above
    /// 0.
    /// </summary>
    private int nowLoadingCounter = 0;
    private CommonPanelUI.NotificationController notificationController = new CommonPanelUI.NotificationController();
    
    private UnityEngine.GameObject closeButton;
    /// <summary>
    /// Created on first use by GetWebViewInstance. After closeWebView destroys its object, the
    /// field compares equal to null under Unity's object equality, so the next open makes a new
    /// one.
    /// </summary>
    public WebViewObject webView;

    public UISlider _attackSlider
    {
        get
        {
            return 攻撃力スライダー;
        }
    }
    
    public UISlider _defenseSlider
    {
        get
        {
            return 防御力スライダー;
        }
    }
    
    public UISlider _actionSlider
    {
        get
        {
            return 行動力スライダー;
        }
    }
    
    public UISlider _expSlider
    {
        get
        {
            return 経験値スライダー;
        }
    }
    
    public UILabel _moneyLabel
    {
        get
        {
            return お金;
        }
    }
    public UILabel _expLabel
    {
        get
        {
            return 経験値;
        }
    }
    public UILabel _levelLabel
    {
        get
        {
            return レベル;
        }
    }
    public UIMessageSender _helpButton
    {
        get
        {
            return ヘルプボタン;
        }
    }
    public UnityEngine.GameObject _loadingMask
    {
        get
        {
            return ロード中;
        }
    }
    
    public UnityEngine.GameObject _mailRoot
    {
        get
        {
            return メールアイコンルート;
        }
    }
    
    public UILabel _mailLabel
    {
        get
        {
            return メールラベル;
        }
    }
    
    public FullNowLoadingMask FullNowLoading
    {
        get
        {
            return フル画面ロード中;
        }
    }
    
    public FullNowLoadingMask Fader
    {
        get
        {
            return フェーダー;
        }
    }
    
    public bool IsEnabled
    {
        get
        {
            return activated;
        }
    }
    
    public CommonPanelUI.Icon[] bottomIcons
    {
        get
        {
            return 下部ボタン;
        }
    }

    /// <summary>
    /// GameObject.Find accepts a name or a slash path and finds only active objects, which is why
    /// Awake activates the hierarchy before its lookups. Throws when nothing matches.
    /// </summary>
    public static UnityEngine.GameObject getObject(string name)
    {
        UnityEngine.GameObject ret = (UnityEngine.GameObject)(UnityEngine.GameObject.Find(name));
        if (((UnityEngine.Object)(ret)) == null)
        {
            throw new Exception(new StringBuilder("no ").Append(name).Append(" UI").ToString());
        }
        return ret;
    }

    // The T on the object that getObject finds (throws like getObject when the object is missing).
    public static T getComponent<T>(string name) where T : Component
    {
        return getObject(name).GetComponent<T>();
    }
    
    /// <summary>
    /// Activates the whole panel first so every lookup can find its object, caches the references
    /// and wires the close button to closeWebView. It then hides the close button, the panel, the
    /// loading mask and both full-screen masks. The panel stays inactive until enable or
    /// defaultEnable runs.
    /// </summary>
    public void Awake()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.root = (UnityEngine.GameObject)(((Component)self_).gameObject);
        self_.root.SetActiveRecursively(true);
        self_.topRoot = (UnityEngine.GameObject)(getObject("ConpaneTop"));
        self_.yellowTape = (UnityEngine.GameObject)(getObject("YellowTape"));
        self_.yellowBackground = (UnityEngine.GameObject)(getObject("YellowTape/Background"));
        self_.yellowTapeText = (NMHLabel)(getComponent<NMHLabel>("YellowTape/Text"));
        self_.notificationController.init((NMHLabel)(self_.yellowTapeText), (UnityEngine.GameObject)(self_.yellowBackground));
        self_.bottomRoot = (UnityEngine.GameObject)(getObject("ConpaneBottom"));
        self_.infoBoard = (UnityEngine.GameObject)(getObject("InfoBord"));
        self_.background = (UnityEngine.GameObject)(getObject("UIBackgroundCamera"));
        self_.labelActNum = getObject("LabelActNum").GetComponent<UILabel>();
        self_.labelActTime = getObject("LabelActTime").GetComponent<UILabel>();
        self_.labelAtkNum = getObject("LabelAtkNum").GetComponent<UILabel>();
        self_.labelAtkTime = getObject("LabelAtkTime").GetComponent<UILabel>();
        self_.labelDefNum = getObject("LabelDefNum").GetComponent<UILabel>();
        self_.labelDefTime = getObject("LabelDefTime").GetComponent<UILabel>();
        self_.closeButton = (UnityEngine.GameObject)(getObject("CloseButton"));
        {
            GameObject tmp3_ = (GameObject)(ExtensionModule.FindByName(self_.closeButton, "Button"));
            System.Action tmp4_ = new System.Action(()=>
            {
                CommonPanelUI self__ = (CommonPanelUI)this;
                self__.closeWebView();
            });
            tmp3_.GetComponent<UIMessageSender>().SetHandler(CompilerGenerated.MessageHandlerFromAction.Adapt(new System.Action(tmp4_)));
        }
        self_.closeButton.SetActiveRecursively(false);
        self_.activated = false;
        self_.root.SetActiveRecursively(false);
        self_._loadingMask.SetActiveRecursively(false);
        self_.FullNowLoading.hide();
        self_.Fader.hide();
    }
    
    /// <summary>
    /// The help button opens the help page only when no web view exists and no tutorial is running,
    /// so repeated taps do not stack views.
    /// </summary>
    public void Start()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_._helpButton.SetHandler(CompilerGenerated.MessageHandlerFromAction.Adapt(new System.Action(()=>
        {
            CommonPanelUI self__ = (CommonPanelUI)this;
            if ((self__.webView == null) && !(TutorialBase.IsInTutorial()))
            {
                self__.openWebView(Url.HELP_URI);
            }
        })));
    }
    
    /// <summary>
    /// Unity calls Update only while this GameObject is active, so disable also freezes the tape.
    /// </summary>
    public void Update()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.notificationController.update((float)(UnityEngine.Time.deltaTime));
    }
    
    /// <summary>
    /// Restores the standard layout. The panel and top bar are shown, and the loading mask only if
    /// loads are still pending. The mail icon, info board, tape and close button are hidden, and
    /// the background is turned off. Every bottom icon is disabled, so callers add their icons
    /// again after this.
    /// </summary>
    public void defaultEnable()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.root.SetActiveRecursively(true);
        self_._loadingMask.SetActiveRecursively((bool)((self_.nowLoadingCounter > 0)));
        self_.bottomRoot.SetActiveRecursively(true);
        self_._mailRoot.SetActiveRecursively(false);
        {
            int i_ = 0;
            int len_ = (int)(self_.bottomIcons.Length);
            for ( ; i_ < len_; ++i_)
            {
                self_.bottomIcons[i_].disable();
            }
        }
        self_.infoBoard.SetActiveRecursively(false);
        self_.topRoot.SetActiveRecursively(true);
        self_.yellowTape.SetActiveRecursively(false);
        self_.closeButton.SetActiveRecursively(false);
        self_.DisableBackground();
        self_.activated = true;
    }
    
    /// <summary>
    /// Same as defaultEnable, plus a refresh of both full-screen masks.
    /// </summary>
    public void enable()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.activated = true;
        self_.defaultEnable();
        self_.FullNowLoading.reflesh();
        self_.Fader.reflesh();
    }
    
    /// <summary>
    /// Hides the panel and clears activated. The load counter is kept, so a later enable shows the
    /// mask again if loads are still pending.
    /// </summary>
    public void disable()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.activated = false;
        NMHBehaviour.disableGameObject((UnityEngine.GameObject)(self_.root));
        self_.FullNowLoading.reflesh();
        self_.Fader.reflesh();
    }
    
    public void disableAllIcons()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        {
            int i_ = 0;
            int len_ = (int)(self_.bottomIcons.Length);
            for ( ; i_ < len_; ++i_)
            {
                self_.bottomIcons[i_].disable();
            }
        }
    }
    
    /// <summary>
    /// Ignored while the panel is inactive or when idx is outside 0..4. The sprite name is set
    /// before IsSumaho reads it. As a result, the new mark follows sumahoNewMark only on the
    /// "icon_smaho" icon and is cleared on every other icon.
    /// </summary>
    public void EnableBottomIcon(int idx, string spritename, string desciption, System.Action e)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        if (!(self_.activated))
        {
            return;
        }
        if (idx < 0 || idx >= self_.BOTTOM_ICON_NUM)
        {
            return;
        }
        CommonPanelUI.Icon i = (CommonPanelUI.Icon)(self_.bottomIcons[idx]);
        i.enable();
        i.sprite.spriteName = (string)(spritename);
        i.sound = SoundTable.clip_bottomIcon(); // the bottom icon sound (obfuscated getter qgj)
        // Must come after i.enable(), which removes all handlers.
        i.addHandler(CompilerGenerated.ObjectActionFromAction.Adapt(e));
        i.text.text = (string)(desciption);
        if (CommonPanelUI.IsSumaho((CommonPanelUI.Icon)(i)))
        {
            if (self_.sumahoNewMark)
            {
                i.addNewMark();
            }
            else
            {
                i.delNewMark();
            }
        }
        else
        {
            i.delNewMark();
        }
    }
    
    /// <summary>
    /// Uses the same guards as EnableBottomIcon. The highlight stays until the icon's next enable.
    /// </summary>
    public void HightLightBottomIcon(int idx)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        if (!(self_.activated))
        {
            return;
        }
        if (idx < 0 || idx >= self_.BOTTOM_ICON_NUM)
        {
            return;
        }
        CommonPanelUI.Icon i = (CommonPanelUI.Icon)(self_.bottomIcons[idx]);
        i.enableHighlight();
    }
    
    /// <summary>
    /// Shows the tape and restarts the scroll with s, starting from off the right edge.
    /// </summary>
    public void EnableNotification(string s)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.yellowTape.SetActiveRecursively(true);
        self_.notificationController.start((string)(s));
    }
    
    public void DisableNotification()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.yellowTape.SetActiveRecursively(false);
        self_.notificationController.stop();
    }
    
    /// <summary>
    /// Reads the object's own active flag, which EnableBackground and DisableBackground set.
    /// </summary>
    public bool IsBackgroundActivated()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        return (bool)(((UnityEngine.GameObject)(self_.background)).active);
    }
    
    /// <summary>
    /// Finishes with the background active. The off/on pass before it deactivates and reactivates
    /// the object even when it was already on.
    /// </summary>
    public void EnableBackground()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.background.SetActiveRecursively(true);
        self_.background.SetActiveRecursively(false);
        self_.background.SetActiveRecursively(true);
    }
    
    /// <summary>
    /// Finishes with the background inactive, after briefly reactivating it.
    /// </summary>
    public void DisableBackground()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.background.SetActiveRecursively(false);
        self_.background.SetActiveRecursively(true);
        self_.background.SetActiveRecursively(false);
        self_.background.SetActiveRecursively(false);
    }
    
    public void setLabelActNum(string str)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.labelActNum.text = (string)(str);
    }
    
    /// <summary>
    /// During a tutorial the timer always reads 00:00, whatever str is; the attack and defense time
    /// setters below do the same.
    /// </summary>
    public void setLabelActTime(string str)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.labelActTime.text = (string)((TutorialBase.IsInTutorial() ? ("00:00") : (str)));
    }
    
    /// <summary>
    /// Colors only the time label, not the count label.
    /// </summary>
    public void setLabelActColor(UnityEngine.Color color)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        ((UIWidget)(self_.labelActTime)).color = (UnityEngine.Color)(color);
    }
    
    public void setLabelAtkNum(string str)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.labelAtkNum.text = (string)(str);
    }
    
    public void setLabelAtkTime(string str)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.labelAtkTime.text = (string)((TutorialBase.IsInTutorial() ? ("00:00") : (str)));
    }
    
    public void setLabelAtkColor(UnityEngine.Color color)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        ((UIWidget)(self_.labelAtkTime)).color = (UnityEngine.Color)(color);
    }
    
    public void setLabelDefNum(string str)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.labelDefNum.text = (string)(str);
    }
    
    public void setLabelDefTime(string str)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.labelDefTime.text = (string)((TutorialBase.IsInTutorial() ? ("00:00") : (str)));
    }
    
    public void setLabelDefColor(UnityEngine.Color color)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        ((UIWidget)(self_.labelDefTime)).color = (UnityEngine.Color)(color);
    }
    
    public void setLabelMoney(string str)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_._moneyLabel.text = (string)(str);
    }
    
    public void setLabelExperience(string str)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_._expLabel.text = (string)(str);
    }
    
    public void setLabelLevel(string str)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_._levelLabel.text = (string)(str);
    }
    
    /// <summary>
    /// A missing slider is skipped instead of throwing; the other bar setters behave the same way.
    /// </summary>
    public void setExperienceBar(float v)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        if (((UnityEngine.Object)(self_._expSlider)) != null)
        {
            self_._expSlider.sliderValue = (float)(v);
        }
    }
    
    /// <summary>
    /// Only the first of overlapping calls shows the mask and disables input on all UI cameras;
    /// later calls just count. For example, start, start, end leaves the counter at 1 and the mask
    /// up, and the next end hides it.
    /// </summary>
    public void startNowLoading()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        if (self_.nowLoadingCounter <= 0)
        {
            self_._loadingMask.SetActiveRecursively(true);
            UICamera.disableAll();
        }
        self_.nowLoadingCounter = (int)(self_.nowLoadingCounter + 1);
    }
    
    /// <summary>
    /// Extra calls at 0 do nothing, so the counter never goes negative. The last end unlocks input,
    /// except during a tutorial.
    /// </summary>
    public void endNowLoading()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        if (self_.nowLoadingCounter > 0)
        {
            self_.nowLoadingCounter = (int)(self_.nowLoadingCounter - 1);
            if (self_.nowLoadingCounter <= 0)
            {
                self_._loadingMask.SetActiveRecursively(false);
                if (!(TutorialBase.IsInTutorial()))
                {
                    UICamera.enableAll();
                }
            }
        }
    }
    
    public bool isNowLoading()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        return (bool)((self_.nowLoadingCounter > 0));
    }
    
    /// <summary>
    /// Clears every pending load at once and unlocks UI input unless a tutorial is running.
    /// </summary>
    public void killNowLoading()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.killNowLoading(true);
    }
    
    /// <summary>
    /// With unlockUI false, the mask is hidden but the UI cameras stay disabled.
    /// </summary>
    public void killNowLoading(bool unlockUI)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.nowLoadingCounter = 0;
        self_._loadingMask.SetActiveRecursively(false);
        if (unlockUI && !(TutorialBase.IsInTutorial()))
        {
            UICamera.enableAll();
        }
    }
    
    public void setActionBar(float v)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        if (((UnityEngine.Object)(self_._actionSlider)) != null)
        {
            self_._actionSlider.sliderValue = (float)(v);
        }
    }
    
    public void setAttackBar(float v)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        if (((UnityEngine.Object)(self_._attackSlider)) != null)
        {
            self_._attackSlider.sliderValue = (float)(v);
        }
    }
    
    public void setDefenseBar(float v)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        if (((UnityEngine.Object)(self_._defenseSlider)) != null)
        {
            self_._defenseSlider.sliderValue = (float)(v);
        }
    }
    
    /// <summary>
    /// Takes effect the next time EnableBottomIcon sets up the icon.
    /// </summary>
    public void setSumahoMenuNewMark(bool b)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        self_.sumahoNewMark = (bool)(b);
    }
    
    /// <summary>
    /// Returns false for a null icon and matches only the exact sprite name "icon_smaho".
    /// </summary>
    public static bool IsSumaho(CommonPanelUI.Icon icon)
    {
        return (bool)(((icon != null) ? string.Equals(icon.sprite.spriteName, "icon_smaho") : (false)));
    }

    /// <summary>
    /// Opens url in the shared web view below a top margin, shows the close button and injects
    /// scripts that report clicks back through window.Unity.
    /// </summary>
    public void openWebView(string url)
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        UnityEngine.Debug.Log((string)(new StringBuilder("openWebView(").Append(url).Append(")").ToString()));

        var height_ = (int)(UnityEngine.Screen.height);

        var webView_ = (WebViewObject)(self_.GetWebViewInstance());
        webView_.LoadURL((string)(url));
        // The default margin is 199/960 of the screen height; for example, 199 pixels on a
        // 960-pixel-high screen.
        var pad_height_ = (int)(height_ * 199 / 960);

        // Outside the editor, on screens narrower than 2:3 (width*3 < height*2), the margin is
        // instead 199/960 of a vertically centered 2:3 band, plus the gap above that band. For
        // 1080x1920, the band is 1920*3240/3840 = 1620 high and the gap is (1920-1620)/2 = 150, so
        // the margin is 1620*199/960 ≈ 335 plus 150, which gives 485.
        if (!((bool)(UnityEngine.Application.isEditor)))
        {
            var padMax_ = (int)(UnityEngine.Screen.height * 2);
            var padMin_ = (int)(UnityEngine.Screen.width * 3);
            if (padMin_ < padMax_)
            {
                var upper_ = (int)((height_ - height_ * padMin_ / padMax_) / 2);
                // The long arithmetic keeps height*padMin*199 from overflowing int; for 1080x1920
                // that product is already about 1.24 billion.
                pad_height_ = (int)((long)height_ * padMin_ * 199 / (960L * padMax_) + upper_);
            }
        }
        webView_.SetMargins(0, (int)(pad_height_), 0, 0);

        webView_.SetVisibility(true);
        // On these three platforms, the script defines window.Unity.call, which passes a message
        // by loading a 'unity:' URL in a temporary iframe.
        if ((UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor
            || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer
            || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer))
        {
            var js_
                = "window.addEventListener('load', function() {"
                    + "\twindow.Unity = {"
                        + "\t\tcall:function(msg) {"
                            + "\t\t\tvar iframe = document.createElement('IFRAME');"
                            + "\t\t\tiframe.setAttribute('src', 'unity:' + msg);"
                            + "\t\t\tdocument.documentElement.appendChild(iframe);"
                            + "\t\t\tiframe.parentNode.removeChild(iframe);"
                            + "\t\t\tiframe = null;"
                        + "\t\t}"
                + "\t}"
                + "}, false);";
            webView_.EvaluateJS((string)(js_));
        }
        // After the page loads, every click calls Unity.call('clicked'). It relies on
        // window.Unity, which the script above defines on OSX and iOS.
        var js2_
            = "window.addEventListener('load', function() {"
                + "\twindow.addEventListener('click', function() {"
                    + "\t\tUnity.call('clicked');"
            + "\t}, false);"
            + "}, false);";
        webView_.EvaluateJS((string)(js2_));
        self_.closeButton.SetActiveRecursively(true);
    }
    
    /// <summary>
    /// Hides the close button and destroys the web view's GameObject, so the next openWebView
    /// creates a fresh view.
    /// </summary>
    public void closeWebView()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        UnityEngine.Debug.Log("closeWebView()");
        self_.closeButton.SetActiveRecursively(false);
        if (((UnityEngine.Object)(self_.webView)) != null)
        {
            UnityEngine.Object.Destroy((UnityEngine.Object)(((UnityEngine.Component)(self_.webView)).gameObject));
        }
    }
    
    /// <summary>
    /// Creates the view on first use, or again after closeWebView has destroyed it, and registers
    /// onCallFromJS as its message callback.
    /// </summary>
    public WebViewObject GetWebViewInstance()
    {
        CommonPanelUI self_ = (CommonPanelUI)this;
        if (((UnityEngine.Object)(self_.webView)) == null)
        {
            GameObject w_ = (GameObject)(new UnityEngine.GameObject());
            self_.webView = (WebViewObject)(w_.AddComponent<WebViewObject>());
            self_.webView.Init((System.Action<string>)(new System.Action<string>(self_.onCallFromJS)));
        }
        return self_.webView;
    }
    
    /// <summary>
    /// Only logs the message; for example, a click logs CallFromJS[clicked].
    /// </summary>
    internal void onCallFromJS(string msg)
    {
        UnityEngine.Debug.Log((string)(string.Format("CallFromJS[{0}]", msg)));
    }
}
