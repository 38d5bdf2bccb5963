/*
 * Runs a turn-based two-fighter duel scene in Unity. MainProg loads the asset bundles, builds both
 * fighters as CharData from server or tutorial data, and then loops through sets. In each set the
 * player picks three choices against a four-slot hidden enemy stock, each round is judged, and the
 * attacks, tie clashes and super arts are played out until one side's hit points reach zero.
 * Button handlers write the player's pick into the shared message field, which MainProg polls, and
 * touch events feed dragDistance and a swipe buffer that inputLoop turns into flick flags every
 * frame. When tutorialMain runs, it gates those handlers through buttonState and can hold MainProg
 * with pauseToPlayMotions. Before each camera sequence the static CurrentCondition is filled, and
 * outside tutorials the result is posted with a pvp end request whose reply is awaited before the
 * scene changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Boo.Lang.Runtime;
using LitJson;
using UnityEngine;

[Serializable]
public partial class SPvpFight : NMHPVPTables
{
    public float preBattleWaitingTime = 1;

    public int チュートリアルでバッグディフォルト0;

    public TextAsset チュートリアル1番目のキャラデータ;

    public TextAsset チュートリアル2番目のキャラデータ;

    /// <summary>
    /// Lower end of the guruguru logo scale; onDrag interpolates from this value toward グルグル最大スケール
    /// as the drag distance approaches guruguruRequiredDistance.
    /// </summary>
    public float グルグル最小スケール = 0.2f;

    public float グルグル最大スケール = 1f;

    /// <summary>
    /// Base drag distance for a clash; guruguruRequiredDistance adds the level difference times
    /// グルグル距離レベル差係数 and caps the sum at グルグル必要ドラッグ距離最長.
    /// </summary>
    public float グルグル必要ドラッグ距離 = 1000;

    public float グルグル必要ドラッグ距離最長 = 1000;

    public float グルグル距離レベル差係数 = 10;

    public int グルグルレベル差;

    /// <summary>
    /// When set, exposed as everydayGuruguru, this suppresses the super arts step even after a
    /// clean three-round sweep.
    /// </summary>
    public bool テスト用エブリデイグルグル;

    /// <summary>
    /// A value above zero makes prepareCharData load both fighters from tutorial tables, and
    /// MainProg performs a login first.
    /// </summary>
    public int 強制チュートリアルキャラ = 0;

    /// <summary>
    /// Percent chance, compared against Random.Range(0, 100), that a tie whose chosen style matches
    /// the player's own style starts a clash; 100 always triggers it.
    /// </summary>
    public int アイコツバゼリ自分確率 = 100;

    /// <summary>
    /// Percent chance used for a tie when only the enemy's chosen style matches the enemy's own
    /// style.
    /// </summary>
    public int アイコツバゼリ相手確率 = 100;

    public string bgprefab = "Assets_3d/Model/Stage/STG0421";

    /// <summary>
    /// Scene that MainProg switches to after a win, and after any tutorial battle regardless of
    /// outcome.
    /// </summary>
    public string nextWinScene = "s_area_areamap";

    public string nextLoseScene = "s_area_areamap";

    public int debugヒットポイント最大 = 30;

    public int debug必殺技ダメージ = 4;

    /// <summary>
    /// Percent chance that an enemy super arts attempt succeeds; the player's attempts depend on
    /// flicks instead.
    /// </summary>
    public int debug敵必殺技成功率 = 50;

    /// <summary>
    /// Enemy choice stock set up in the inspector and reached through choiseStock; MainProg refills
    /// it every set.
    /// </summary>
    public ChoiseStock 敵選択肢HUD変更禁止;

    [NonSerialized]
    private static int TUTORIAL_HP = 30;

    /// <summary>
    /// With TUTORIAL_HP 30, integer division gives 30 / 3 = 10, plus 2 is 12. Three hits (12, 24,
    /// 36) take a 30 HP enemy to zero.
    /// </summary>
    [NonSerialized]
    private static int TUTORIAL1_DAMAGE = TUTORIAL_HP / 3 + 2;

    /// <summary>
    /// 30 / 4 is 7 in integer division, plus 2 gives 9, so four hits (9, 18, 27, 36) are needed to
    /// bring 30 HP to zero.
    /// </summary>
    [NonSerialized]
    private static int TUTORIAL2_DAMAGE = TUTORIAL_HP / 4 + 2;

    [Serializable]
    public enum Mode
    {
        /// <summary>
        /// IN_FIGHT is set at the start; CheckEndOfBattle switches to WIN or LOSE, and the final
        /// mode decides is_win in the end request and which scene follows.
        /// </summary>
        IN_FIGHT,
        WIN,
        LOSE
    }

    [Serializable]
    public class SwipeData
    {
        /// <summary>
        /// One swipe buffered by onSwipe; inputLoop reads only dir when setting flick flags.
        /// </summary>
        public Vector2 pos;

        public FingerGestures.SwipeDirection dir;

        public float vel;
    }

    [Serializable]
    private partial class CharData
    {
        /// <summary>
        /// Per-fighter state: equipments is filled once through addEquipment, hitPoint and epower
        /// change during the fight, and equipRate maps equipment ids, as strings, to integer
        /// percentages.
        /// </summary>
        public GameObject go;

        public Style style;

        public float hitPoint;

        public float hitPointMax;

        public float epower;

        public List<SysaTra.APIRespEquipment> equipments;

        /// <summary>
        /// While null, getEquipRate returns 1 for every id, so stats stay unscaled.
        /// </summary>
        public JsonData equipRate = null;

        /// <summary>
        /// Feeds initHpAndLevel, which adds 50 hit points per level.
        /// </summary>
        public int level;

        public SysaTra.APIRespEquipment[] weapons
        {
            get
            {
                // Concatenates the three weapon positions in this order, so assassin weapons come
                // first, then hitman, then grappler.
                return getEquipments(new EquipmentType[3]
                {
                    EquipmentType.WEAPON_ASSASSIN,
                    EquipmentType.WEAPON_HITMAN,
                    EquipmentType.WEAPON_GRAPPLER
                });
            }
        }

        /// <summary>
        /// Yields the inner armour (bodysuits) first, then the outer (coats).
        /// </summary>
        public IEnumerable<SysaTra.APIRespEquipment> armors
        {
            get
            {
                SysaTra.APIRespEquipment[] array = getEquipments(EquipmentType.ARMOR_INNER);
                for (int i = 0; i < array.Length; i++)
                {
                    SysaTra.APIRespEquipment equipment = array[i];
                    yield return equipment;
                }
                SysaTra.APIRespEquipment[] array2 = getEquipments(EquipmentType.ARMOR_OUTER);
                for (int j = 0; j < array2.Length; j++)
                {
                    SysaTra.APIRespEquipment equipment2 = array2[j];
                    yield return equipment2;
                }
            }
        }

        /// <summary>
        /// Level starts at 1 until initHpAndLevel or initTutoHP overwrites it.
        /// </summary>
        public CharData()
        {
            equipments = new List<SysaTra.APIRespEquipment>();
            level = 1;
        }

        public SysaTra.APIRespEquipment[] getEquipments(EquipmentType eqtype)
        {
            // Filters by the numeric position field cast to EquipmentType and keeps list order.
            return equipments.Where((SysaTra.APIRespEquipment e) => (EquipmentType)e.position == eqtype).ToArray();
        }

        public SysaTra.APIRespEquipment[] getEquipments(EquipmentType[] eqtypes)
        {
            // Starts empty and appends the matches for each type in the order of eqtypes, so the
            // result is grouped by that order; duplicate types in eqtypes would add the same items
            // twice.
            SysaTra.APIRespEquipment[] array = new SysaTra.APIRespEquipment[0];
            foreach (EquipmentType eqtype in eqtypes)
            {
                array = (SysaTra.APIRespEquipment[])RuntimeServices.AddArrays(typeof(SysaTra.APIRespEquipment), array, equipments.Where((SysaTra.APIRespEquipment e) => (EquipmentType)e.position == eqtype).ToArray());
            }
            return array;
        }

        public SysaTra.APIRespEquipment[] getWeapons(Style style)
        {
            // Selects by the style reported by toStyle rather than by position, in insertion
            // order. That order is the hit order used by genAttackSeq and decides which item
            // getTopWeapon returns.
            return equipments.Where((SysaTra.APIRespEquipment e) => e.toStyle() == style).ToArray();
        }

        /// <summary>
        /// A null table is ignored, so any earlier table is kept.
        /// </summary>
        public void setEquipRate(JsonData rates)
        {
            if (!(rates == null))
            {
                equipRate = rates;
            }
        }

        public float getEquipRate(int eqid)
        {
            string key = eqid.ToString();
            // The JSON object is probed through IDictionary with the id string; a stored 150
            // yields 1.5 and a missing key yields 1.
            if (equipRate != null && ((System.Collections.IDictionary)(equipRate as System.Collections.IDictionary)).Contains((object)key))
            {
                return (int)equipRate[key] / 100f;
            }
            return 1f;
        }

        /// <summary>
        /// Debug text such as "ASSASSIN:(12=1.5) HITMAN:GRAPPLER:", with each style followed by its
        /// weapons' id and rate, or "&lt;empty&gt;" when no table was set.
        /// </summary>
        public string getReadableRateString()
        {
            string text;
            if (equipRate == null)
            {
                text = "<empty>";
            }
            else
            {
                text = string.Empty;
                Style[] array = new Style[3]
                {
                    Style.ASSASSIN,
                    Style.HITMAN,
                    Style.GRAPPLER
                };
                for (int i = 0; i < array.Length; i++)
                {
                    Style style = array[i];
                    text = RuntimeServices.op_Addition(text, RuntimeServices.op_Addition(((Enum)style).ToString(), ":"));
                    SysaTra.APIRespEquipment[] weapons = getWeapons(array[i]);
                    for (int j = 0; j < weapons.Length; j++)
                    {
                        SysaTra.APIRespEquipment equipment = weapons[j];
                        text = RuntimeServices.op_Addition(text, new StringBuilder("(").Append(equipment.id).Append("=")
                            .Append(getEquipRate(equipment.id))
                            .Append(") ")
                            .ToString());
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Sums power_consumption over the weapon positions whose style matches; for example, two
        /// assassin weapons costing 10 and 15 give 25.
        /// </summary>
        public float getTotalPowerConsumption(Style style)
        {
            int num = 0;
            SysaTra.APIRespEquipment[] weapons = this.weapons;
            foreach (SysaTra.APIRespEquipment equipment in weapons)
            {
                if (equipment.toStyle() == style)
                {
                    num += equipment.power_consumption;
                }
            }
            return num;
        }

        /// <summary>
        /// Throws for anything but SHA, TOU or ZAN, so callers must validate before asking for a
        /// cost.
        /// </summary>
        public float getTotalPowerConsumption(Message choise)
        {
            if (!isValidChoise(choise))
            {
                throw new Exception(RuntimeServices.op_Addition("invalid choise:", choise));
            }
            return getTotalPowerConsumption(EnumsModule.choiseToStyle(choise));
        }

        /// <summary>
        /// Uses a non-strict comparison: a cost of 30 with epower 30 is affordable, while a cost of
        /// 31 is not. setButtonEffect uses this to mark buttons forbidden.
        /// </summary>
        public bool hasEnoughPower(Message choise)
        {
            float num = getTotalPowerConsumption(choise);
            return num <= epower;
        }

        /// <summary>
        /// Returns the first matching weapon; getWeapons must return at least one item, or the
        /// index throws.
        /// </summary>
        public SysaTra.APIRespEquipment getTopWeapon(Style style)
        {
            return getWeapons(style)[0];
        }

        public SysaTra.APIRespEquipment getTopWeapon(Message choise)
        {
            Style style = EnumsModule.choiseToStyle(choise);
            return getTopWeapon(style);
        }

        /// <summary>
        /// Returns the first super arts item, or null when the fighter has none; MainProg skips the
        /// super arts step on null.
        /// </summary>
        public SysaTra.APIRespEquipment getSuperArts()
        {
            SysaTra.APIRespEquipment[] array = getEquipments(EquipmentType.SUPER_ARTS);
            return (array.Length != 0) ? array[0] : null;
        }

        public int getDeckNum(Style style)
        {
            return getWeapons(style).Length;
        }

        /// <summary>
        /// Sets both hit point fields to the same value; the epower of 100 is replaced when
        /// initCharModels later calls initPower.
        /// </summary>
        public void initTutoHP(float hp, int level)
        {
            hitPointMax = (hitPoint = hp);
            epower = 100f;
            this.level = level;
        }

        /// <summary>
        /// Hit points are total armour defence plus 50 per level; for example, defence 120 at level
        /// 3 gives 120 + 150 = 270.
        /// </summary>
        public void initHpAndLevel(int level)
        {
            this.level = level;
            int num = SysaTra.SysaTraModule.totalArmorDefence(equipments.ToArray());
            int num2 = num + level * 50;
            hitPointMax = (hitPoint = num2);
        }

        public void setStyle(Style _style)
        {
            style = _style;
        }

        public void decHitPoint(float n)
        {
            // Clamps at zero, so isDead becomes true exactly when the value reaches 0.
            hitPoint -= n;
            if (hitPoint < 0f)
            {
                hitPoint = 0f;
            }
        }

        /// <summary>
        /// Deducts only when affordable. Otherwise it returns false and leaves epower unchanged, so
        /// a cost of 40 against 30 consumes nothing.
        /// </summary>
        public bool decEPower(float n)
        {
            if (n <= epower)
            {
                epower -= n;
                return true;
            }
            return false;
        }

        public bool isDead
        {
            get
            {
                return hitPoint <= 0f;
            }
        }

        /// <summary>
        /// Sums defence over every equipment slot, weapons included; weaponDefense below sums only
        /// the weapon positions.
        /// </summary>
        public float defence
        {
            get
            {
                double num = 0.0;
                foreach (SysaTra.APIRespEquipment equipment in equipments)
                {
                    num += (double)equipment.defence;
                }
                return (float)num;
            }
        }

        public float weaponDefense
        {
            get
            {
                double num = 0.0;
                SysaTra.APIRespEquipment[] weapons = this.weapons;
                foreach (SysaTra.APIRespEquipment equipment in weapons)
                {
                    num += (double)equipment.defence;
                }
                return (float)num;
            }
        }

        /// <summary>
        /// The energy cap is the summed power of all equipment; MainProg refills half of it each
        /// set.
        /// </summary>
        public float ePowerMax
        {
            get
            {
                double num = 0.0;
                foreach (SysaTra.APIRespEquipment equipment in equipments)
                {
                    num += (double)equipment.power;
                }
                return (float)num;
            }
        }

        public void initPower()
        {
            epower = ePowerMax;
        }

        /// <summary>
        /// The tie clash value is the defence of the first weapon of the chosen style, scaled by
        /// the favourite-style factor when that style is the fighter's own; invalid choices give 0.
        /// </summary>
        public float tieAttack(Message choise)
        {
            float result;
            if (isValidChoise(choise))
            {
                Style style = EnumsModule.choiseToStyle(choise);
                SysaTra.APIRespEquipment topWeapon = getTopWeapon(style);
                float num = favoriteStyleAdj(this.style == style);
                result = (float)topWeapon.defence * num;
            }
            else
            {
                result = 0f;
            }
            return result;
        }

        public void addEquipment(SysaTra.APIRespEquipment e)
        {
            // A null item or position 0 throws; items already at the per-position limit are logged
            // and dropped instead.
            if (e == null || e.position == 0)
            {
                throw new Exception("invalid eq");
            }
            int num = getEquipments((EquipmentType)e.position).Length;
            // At most five items per position; a sixth is not added, so it never hits or counts
            // toward stats.
            if (num >= 5)
            {
                string text = new StringBuilder("too many weapons/armors (pos=").Append(e.position).Append(" eid=")
                    .Append(e.id)
                    .Append("/emst=")
                    .Append(e.master_id)
                    .Append(")")
                    .ToString()
                    .ToString();
                NetLogger.AppLog(text, "SPvpFight", 1286);
                UnityEngine.Debug.LogError(text);
            }
            else
            {
                equipments.Add(e);
            }
        }
    }

    [Serializable]
    public class CharSetupData
    {
        public SysaTra.APIRespAvatart avatar;

        public SysaTra.APIRespEquipment[] equipments;

        /// <summary>
        /// Reads through avatar, which must be set before style is used.
        /// </summary>
        public Style style
        {
            get
            {
                return avatar.style;
            }
        }
    }

    [Serializable]
    public partial class ChoiseStock
    {
        /// <summary>
        /// Holds STOCK_NUM hidden enemy choices shown as icons; MainProg fills it with init(src) at
        /// the start of a set and draws one per round with pickUp.
        /// </summary>
        public GameObject root;

        public UISprite[] icons;

        /// <summary>
        /// Static and read at construction, so it also sizes MainProg's enemyStock array; both must
        /// agree or init(src) asserts.
        /// </summary>
        [NonSerialized]
        public static int STOCK_NUM = 4;

        private Message[] choises;

        /// <summary>
        /// Index of the slot that pickUp last emptied, or -1 after clear or init.
        /// </summary>
        private int lastPickedUp;

        public int LastPickedUpIndex
        {
            get
            {
                return lastPickedUp;
            }
        }

        public ChoiseStock()
        {
            icons = new UISprite[STOCK_NUM];
            choises = new Message[STOCK_NUM];
        }

        public void disable()
        {
            if (!(root == null))
            {
                root.SetActiveRecursively(false);
            }
        }

        public void enable()
        {
            if (!(root == null))
            {
                root.SetActiveRecursively(true);
            }
        }

        /// <summary>
        /// Leaves every slot at CHOISE_NONE, after which pickUp throws until the stock is refilled.
        /// </summary>
        public void clear()
        {
            ChoiseStock choiseStock = this;
            choiseStock.enable();
            lastPickedUp = -1;
            for (int i = 0; i < STOCK_NUM; i++)
            {
                choiseStock.setChoise(i, Message.CHOISE_NONE);
            }
        }

        public void init()
        {
            ChoiseStock choiseStock = this;
            choiseStock.enable();
            lastPickedUp = -1;
            for (int i = 0; i < STOCK_NUM; i++)
            {
                // The integer Range excludes 3, so only the message values 0, 1 and 2 are
                // produced.
                Message message = (Message)UnityEngine.Random.Range(0, 3);
                choiseStock.setChoise(i, message);
            }
        }

        public void init(Message[] src)
        {
            ChoiseStock choiseStock = this;
            choiseStock.enable();
            lastPickedUp = -1;
            // The source must match the stock size exactly.
            if (src == null || src.Length != choises.Length)
            {
                throw new AssertionFailedException("(src != null) and (src.Length == choises.Length)");
            }
            for (int i = 0; i < STOCK_NUM; i++)
            {
                choiseStock.setChoise(i, src[i]);
            }
        }

        public void setChoise(int slot, Message choise)
        {
            // Out-of-range slots are ignored without error; icons[slot] must already be assigned,
            // or setting the sprite name fails.
            if (slot < 0 || slot >= STOCK_NUM)
            {
                return;
            }
            choises[slot] = choise;
            icons[slot].spriteName = choiseIcon(choise);
        }

        public Message pickUp()
        {
            // Collects the indices of the filled slots and picks one at random; for stock [SHA,
            // NONE, ZAN, TOU] the candidates are 0, 2 and 3. The picked slot's icon is hidden and
            // the slot emptied.
            int[] array = Enumerable.Range(0, choises.Length).Where((int i) => choises[i] != Message.CHOISE_NONE).ToArray();
            if (array.Length <= 0)
            {
                throw new Exception("no stocked choises");
            }
            int index = UnityEngine.Random.Range(0, array.Length);
            int num = array[index];
            Message result = choises[num];
            ((Component)icons[num]).gameObject.active = false;
            choises[num] = Message.CHOISE_NONE;
            lastPickedUp = num;
            return result;
        }
    }

    [Serializable]
    public class ConsoleButtonEffect
    {
        /// <summary>
        /// Visual state for one console button: a base sprite with highlight and forbidden colour
        /// tweens, an icon and a cost label with their own tweens, and a disk with a scale tween.
        /// </summary>
        protected UISprite @base;

        protected TweenColor effHL;

        protected TweenColor effForbidden;

        protected UISprite icon;

        protected TweenColor iconColorTweener;

        protected UILabel num;

        protected TweenColor numColorTweener;

        protected GameObject disk;

        protected TweenScale diskTweener;

        /// <summary>
        /// Captured once in init so that disable can restore the icon colour, label colour and disk
        /// scale after any effect.
        /// </summary>
        protected Color iconDefColor;

        protected Color numDefColor;

        protected Vector3 diskDefScale;

        public ConsoleButtonEffect(string path, string iconPath, string numPath, string diskPath)
        {
            ConsoleButtonEffect consoleButtonEffect = this;
            consoleButtonEffect.init(path, iconPath, numPath, diskPath);
        }

        public void init(string path, string iconPath, string numPath, string diskPath)
        {
            ConsoleButtonEffect consoleButtonEffect = this;
            // GameObject.Find returns null for a missing path, and each lookup is asserted so a
            // scene layout error fails at setup rather than later.
            GameObject obj = GameObject.Find(path);
            if (!(obj != null))
            {
                throw new AssertionFailedException("obj != null");
            }
            GameObject iconObject = GameObject.Find(iconPath);
            GameObject numObject = GameObject.Find(numPath);
            if (!(iconObject != null) || !(numObject != null))
            {
                throw new AssertionFailedException("(o_icon != null) and (o_num != null)");
            }
            @base = obj.GetComponent<UISprite>();
            if (!(@base != null))
            {
                throw new AssertionFailedException("base != null");
            }
            icon = iconObject.GetComponent<UISprite>();
            iconColorTweener = iconObject.GetComponent<TweenColor>();
            if (!(icon != null) || !(iconColorTweener != null))
            {
                throw new AssertionFailedException("(icon != null) and (iconColorTweener != null)");
            }
            num = numObject.GetComponent<UILabel>();
            numColorTweener = numObject.GetComponent<TweenColor>();
            if (!(num != null) || !(numColorTweener != null))
            {
                throw new AssertionFailedException("(num != null) and (numColorTweener != null)");
            }
            // Relies on component order on the base object: the first TweenColor is used as the
            // forbidden effect and the second as the highlight.
            TweenColor[] tweens = obj.GetComponents<TweenColor>();
            if (tweens.Length < 2 || !(tweens[0] != null) || !(tweens[1] != null))
            {
                throw new AssertionFailedException("((tws.Length >= 2) and (tws[0] != null)) and (tws[1] != null)");
            }
            disk = GameObject.Find(diskPath);
            if (!(disk != null))
            {
                throw new AssertionFailedException("disk != null");
            }
            diskTweener = disk.GetComponent<TweenScale>();
            // Default colours and scale are read before disable runs, so disable restores the
            // values the scene started with.
            diskDefScale = disk.transform.localScale;
            effForbidden = tweens[0];
            effHL = tweens[1];
            iconDefColor = ((UIWidget)icon).color;
            numDefColor = ((UIWidget)num).color;
            consoleButtonEffect.disable();
        }

        /// <summary>
        /// Turns all tweens off, makes the base sprite fully transparent, and restores the default
        /// colours and disk scale; the other two states build on this reset.
        /// </summary>
        public void disable()
        {
            ((Behaviour)@base).enabled = false;
            ((Behaviour)effHL).enabled = false;
            ((Behaviour)effForbidden).enabled = false;
            ((Behaviour)diskTweener).enabled = false;
            ((Behaviour)numColorTweener).enabled = false;
            ((UIWidget)@base).color = new Color(1f, 1f, 1f, 0f);
            ((UIWidget)icon).color = iconDefColor;
            ((UIWidget)num).color = numDefColor;
            disk.transform.localScale = diskDefScale;
        }

        /// <summary>
        /// Resets first so that leftovers from forbidden, such as tinted colours or a running label
        /// tween, do not persist.
        /// </summary>
        public void highLight()
        {
            ConsoleButtonEffect consoleButtonEffect = this;
            consoleButtonEffect.disable();
            ((Behaviour)@base).enabled = true;
            ((Behaviour)effHL).enabled = true;
            ((Behaviour)effForbidden).enabled = false;
            ((Behaviour)diskTweener).enabled = true;
        }

        /// <summary>
        /// Tints the icon with the forbidden tween's target colour and then starts fade-ins on both
        /// the label and the icon.
        /// </summary>
        public void forbidden()
        {
            ConsoleButtonEffect consoleButtonEffect = this;
            consoleButtonEffect.disable();
            ((Behaviour)@base).enabled = true;
            ((Behaviour)effHL).enabled = false;
            ((Behaviour)effForbidden).enabled = true;
            Color toColor = effForbidden.getToColor();
            ((UIWidget)icon).color = toColor;
            consoleButtonEffect.forbiddenColorTweener(numColorTweener, num, toColor);
            consoleButtonEffect.forbiddenColorTweener(iconColorTweener, icon, toColor);
        }

        /// <summary>
        /// Sets the widget to the colour with alpha 0 and tweens it back to alpha 1; for red (1, 0,
        /// 0) the tween runs from (1, 0, 0, 0) to (1, 0, 0, 1).
        /// </summary>
        private void forbiddenColorTweener(TweenColor t, UIWidget @base, Color c)
        {
            @base.color = c;
            Color color = @base.color;
            color.a = 0f;
            @base.color = color;
            t.setFrom(@base.color);
            t.to = c;
            t.to.a = 1f;
            ((Behaviour)t).enabled = true;
        }
    }

    [Serializable]
    public class AttackHUD
    {
        /// <summary>
        /// Damage popup for one side, found by path together with its DamageNum and WeaponThumb
        /// children; it starts hidden.
        /// </summary>
        protected GameObject @base;

        protected Animation anim;

        protected UILabel damage;

        protected UISprite icon;

        public AttackHUD(string path)
        {
            AttackHUD attackHUD = this;
            @base = GameObject.Find(path);
            if (!(@base != null))
            {
                throw new AssertionFailedException("base != null");
            }
            anim = @base.animation;
            if (!(anim != null))
            {
                throw new AssertionFailedException("anim != null");
            }
            GameObject damageObject = GameObject.Find(RuntimeServices.op_Addition(path, "/DamageNum"));
            if (!(damageObject != null))
            {
                throw new AssertionFailedException("o_damage != null");
            }
            damage = damageObject.GetComponent<UILabel>();
            if (!(damage != null))
            {
                throw new AssertionFailedException("damage != null");
            }
            GameObject iconObject = GameObject.Find(RuntimeServices.op_Addition(path, "/WeaponThumb"));
            if (!(iconObject != null))
            {
                throw new AssertionFailedException("o_icon != null");
            }
            icon = iconObject.GetComponent<UISprite>();
            if (!(icon != null))
            {
                throw new AssertionFailedException("icon != null");
            }
            attackHUD.disable();
        }

        public void disable()
        {
            @base.SetActiveRecursively(false);
        }

        public void start(float _dmg, string thumb)
        {
            // Rounds half up for display: 12.5 shows 13 and 12.4 shows 12.
            int num = (int)(_dmg + 0.5f);
            @base.SetActiveRecursively(true);
            ExtensionModule.SetSpriteImage(icon, thumb);
            Vector3 localPosition = ((Component)icon).transform.localPosition;
            // The thumbnail is pushed to z -10 after the image is set.
            localPosition.z = -10f;
            ((Component)icon).transform.localPosition = localPosition;
            damage.text = num.ToString();
            // Rewinds first so that repeated hits replay the animation from the start.
            @base.animation.Rewind();
            @base.animation.Play();
        }
    }

    [Serializable]
    public enum ButtonState
    {
        /// <summary>
        /// ACCEPT lets a tutorial button press through, PRESSED is set by the select handlers and
        /// awaited by tutorialMain, and FORBIDDEN blocks presses between tutorial steps.
        /// </summary>
        ACCEPT,
        FORBIDDEN,
        PRESSED
    }

    /// <summary>
    /// Index 0 is the player and 1 the enemy; the code indexes this array with (int)Side
    /// throughout. It stays null until initCharModels.
    /// </summary>
    private CharData[] characters;

    private Mode mode;

    /// <summary>
    /// Written by the select handlers and endOfMotion, and polled by MainProg until it holds a
    /// valid choice.
    /// </summary>
    private Message message;

    private int timer;

    private int tsubazeriNum;

    /// <summary>
    /// Persists across sets, so a side that keeps winning carries its combo count into the next
    /// set.
    /// </summary>
    private Side prevwin;

    /// <summary>
    /// Row of the enemy pattern table, redrawn from 0 to 5 every set.
    /// </summary>
    private int enemyAttackPattern;

    /// <summary>
    /// Indexed as [(int)judgement][round]; the three rows are filled in the order Strike, Break,
    /// Crash.
    /// </summary>
    private GameObject[][] jankenResultLogoes;

    private GameObject[] logo_life;

    private GameObject[] logo_life_meter;

    private GameObject[] logo_hitpoint_num;

    private GameObject logo_combo;

    private GameObject logo_combonum;

    private GameObject[] logo_epoint;

    private GameObject logo_deck_player;

    private GameObject logo_deck_enemy;

    private GameObject logo_suddendeath;

    private GameObject logo_hissatu;

    private GameObject[] console_buttons;

    private ConsoleButtonEffect[] console_button_effects;

    private GameObject logo_lose;

    private GameObject logo_win;

    private GameObject logo_aiko;

    private GameObject logo_guruguru;

    private AttackHUD[] attack_huds;

    private GameObject[] logo_flick;

    private GameObject consoles;

    /// <summary>
    /// Entries up, down, left and right match the logo_flick order; inputLoop sets them and
    /// clearSwipe resets them.
    /// </summary>
    private bool[] flick_flags = new bool[4];

    private List<SwipeData> swipeBuffer = new List<SwipeData>();

    private SysaTra.APIRespAvatart playerAvatar;

    private SysaTra.APIRespEquipment[] playerEquipments;

    private Style playerStyle = Style.ASSASSIN;

    private int playerLevel = 1;

    /// <summary>
    /// Left null on the tutorial paths, so tutorial equipment keeps its listed stats.
    /// </summary>
    private JsonData playerEquipRates = null;

    private SysaTra.APIRespPlayerObject enemyData;

    private SysaTra.APIRespEquipment[] enemyEquip;

    private Style enemyStyle = Style.HITMAN;

    private JsonData enemyEquipRates = null;

    /// <summary>
    /// Total drag path length; guruguruStart resets it, and MainProg compares it with
    /// guruguruRequiredDistance after the clash plays.
    /// </summary>
    private float dragDistance;

    /// <summary>
    /// While true, every select handler ignores presses; Start sets it in tutorials until
    /// tutorialMain releases it.
    /// </summary>
    private bool disableControlPanelButtons;

    private ButtonState buttonState = ButtonState.ACCEPT;

    /// <summary>
    /// Set by the level 1 tutorial to keep MainProg from resolving rounds until its dialogues
    /// finish.
    /// </summary>
    private bool pauseToPlayMotions;

    /// <summary>
    /// True only for SHA, TOU and ZAN; CHOISE_NONE, NO_MSG and NEXT are rejected.
    /// </summary>
    public static bool isValidChoise(Message c)
    {
        bool result = c == Message.CHOISE_SHA;
        if (!(c == Message.CHOISE_SHA))
        {
            result = (c == Message.CHOISE_TOU);
        }
        if (!result)
        {
            result = (c == Message.CHOISE_ZAN);
        }
        return result;
    }

    /// <summary>
    /// 0 outside tutorials, otherwise 1 or 2 as chosen in Start; it selects the fixed enemy picks,
    /// fixed damage and tutorialMain branch.
    /// </summary>
    public int tutorialLevel
    {
        get
        {
            return this.チュートリアルでバッグディフォルト0;
        }
        set
        {
            this.チュートリアルでバッグディフォルト0 = value;
        }
    }

    public TextAsset charData1st
    {
        get
        {
            return this.チュートリアル1番目のキャラデータ;
        }
    }

    public TextAsset charData2nd
    {
        get
        {
            return this.チュートリアル2番目のキャラデータ;
        }
    }

    public float guruguruMinScale
    {
        get
        {
            return this.グルグル最小スケール;
        }
    }

    public float guruguruMaxScale
    {
        get
        {
            return this.グルグル最大スケール;
        }
    }

    public float guruguruDragDistance
    {
        get
        {
            return this.グルグル必要ドラッグ距離;
        }
    }

    public float guruguruDragDistanceMax
    {
        get
        {
            return this.グルグル必要ドラッグ距離最長;
        }
    }

    public float guruguruLevelCoef
    {
        get
        {
            return this.グルグル距離レベル差係数;
        }
    }

    public int guruguruLevelDif
    {
        get
        {
            return this.グルグルレベル差;
        }
        set
        {
            this.グルグルレベル差 = value;
        }
    }

    /// <summary>
    /// Base plus level difference times the coefficient, capped at the maximum; with base 1000,
    /// coefficient 10 and difference 5, the sum 1050 is capped to a maximum of 1000.
    /// </summary>
    public float guruguruRequiredDistance
    {
        get
        {
            SPvpFight sPvpFight = this;
            float num = sPvpFight.guruguruDragDistance + (float)sPvpFight.guruguruLevelDif * sPvpFight.guruguruLevelCoef;
            if (!(num <= sPvpFight.guruguruDragDistanceMax))
            {
                num = sPvpFight.guruguruDragDistanceMax;
            }
            return num;
        }
    }

    public bool everydayGuruguru
    {
        get
        {
            return this.テスト用エブリデイグルグル;
        }
    }

    public int useTutorialChar
    {
        get
        {
            return this.強制チュートリアルキャラ;
        }
    }

    public int tieTsubazeriMyStyle
    {
        get
        {
            return this.アイコツバゼリ自分確率;
        }
    }

    public int tieTsubazeriEnemyStyle
    {
        get
        {
            return this.アイコツバゼリ相手確率;
        }
    }

    private CharData player
    {
        get
        {
            return characters[0];
        }
    }

    private CharData enemy
    {
        get
        {
            return characters[1];
        }
    }

    public int debugHitPointMax
    {
        get
        {
            return this.debugヒットポイント最大;
        }
    }

    public int debugHissatsuDamage
    {
        get
        {
            return this.debug必殺技ダメージ;
        }
    }

    public int debugEnemyHissatsuSuccRate
    {
        get
        {
            return this.debug敵必殺技成功率;
        }
    }

    public ChoiseStock choiseStock
    {
        get
        {
            return this.敵選択肢HUD変更禁止;
        }
    }

    /// <summary>
    /// The fight starts in IN_FIGHT with no pending choice and no previous round winner.
    /// </summary>
    public SPvpFight()
    {
        mode = Mode.IN_FIGHT;
        message = Message.NO_MSG;
        prevwin = Side.NONE;
    }

    public void Awake()
    {
        // Created in Awake so the gesture input exists before OnEnable and the coroutines use it.
        NMHBehaviour.instantiateResource("FingerGestureInitializer");
    }

    public override void Start()
    {
        SPvpFight sPvpFight = this;
        // In a tutorial the buttons start disabled; passing the "eq8" step selects level 2, and
        // otherwise level 1 is used.
        if (TutorialBase.IsInTutorial())
        {
            disableControlPanelButtons = true;
            if (TutorialBase.IsPassed("eq8"))
            {
                sPvpFight.tutorialLevel = 2;
            }
            else
            {
                sPvpFight.tutorialLevel = 1;
            }
        }
        else
        {
            sPvpFight.tutorialLevel = 0;
        }
        // The fight and the swipe polling run as separate coroutines on this object.
        StartCoroutine(sPvpFight.MainProg());
        StartCoroutine(sPvpFight.inputLoop());
    }

    public override void StartSub()
    {
    }

    private void prepareCharData()
    {
        SPvpFight sPvpFight = this;
        CurrentUIData currentUIData = CurrentUIData.Instance();
        UserData userData = UserData.Instance();
        // Three sources: tutorial opponents against the user's own avatar, both fighters from the
        // tutorial tables, or the server's pre-battle response.
        if (sPvpFight.tutorialLevel > 0)
        {
            sPvpFight.prepareTutorialCharData(sPvpFight.tutorialLevel, false);
        }
        else if (sPvpFight.useTutorialChar > 0)
        {
            sPvpFight.prepareTutorialCharData(sPvpFight.useTutorialChar, true);
        }
        else
        {
            SysaTra.APIRespPvpPre pvpPreResp = currentUIData.PvpPreResp;
            playerAvatar = userData.avatar;
            playerEquipments = pvpPreResp.viewerEquipList;
            playerStyle = playerAvatar.style;
            playerLevel = userData.level;
            // The same rate table is used for both fighters.
            playerEquipRates = pvpPreResp.rateTable;
            enemyData = pvpPreResp.ownerPlayer;
            enemyEquip = pvpPreResp.ownerEquipList;
            enemyStyle = enemyData.style;
            enemyEquipRates = pvpPreResp.rateTable;
        }
    }

    /// <summary>
    /// The enemy always comes from tutorial index tutoLevel - 1 in the assassin style; bothPlayer
    /// decides whether the player also uses tutorial data or the user's avatar with tutorial
    /// equipment.
    /// </summary>
    private void prepareTutorialCharData(int tutoLevel, bool bothPlayer)
    {
        if (bothPlayer)
        {
            Style style = Style.ASSASSIN;
            SysaTra.APIRespPlayerObject pvpCharData = TutorialEquipments.GetPvpCharData(0, style);
            playerAvatar = pvpCharData.avatar;
            playerEquipments = TutorialEquipments.GetPvpEquipments(0, style);
            playerStyle = playerAvatar.style;
            playerLevel = 1;
        }
        else
        {
            UserData userData = UserData.Instance();
            playerAvatar = userData.avatar;
            playerEquipments = (SysaTra.APIRespEquipment[])Boo.Lang.Builtins.array(typeof(SysaTra.APIRespEquipment), (IEnumerable)TutorialEquipments.GetEquips());
            playerStyle = playerAvatar.style;
            playerLevel = 1;
        }
        Style style2 = Style.ASSASSIN;
        enemyData = TutorialEquipments.GetPvpCharData(tutoLevel - 1, style2);
        enemyStyle = enemyData.style;
        enemyEquip = TutorialEquipments.GetPvpEquipments(tutoLevel - 1, style2);
    }

    /// <summary>
    /// Must run after prepareCharData. It applies the rate tables to the equipment items, then adds
    /// them to fresh CharData, then sets hit points and fills energy; later steps read the scaled
    /// stats.
    /// </summary>
    public void initCharModels()
    {
        SPvpFight sPvpFight = this;
        // An empty equipment list on either side falls back to the first tutorial pairing for both
        // fighters.
        if (playerEquipments.Length <= 0 || enemyEquip.Length <= 0)
        {
            sPvpFight.prepareTutorialCharData(1, true);
        }
        sPvpFight.initMain(playerAvatar, playerEquipments, enemyData.avatar, enemyEquip);
        characters = new CharData[2]
        {
            new CharData(),
            new CharData()
        };
        characters[0].setEquipRate(playerEquipRates);
        characters[1].setEquipRate(enemyEquipRates);
        sPvpFight.player.setStyle(playerStyle);
        sPvpFight.enemy.setStyle(enemyStyle);
        // Scales stats in place with truncation; attack 25 at rate 1.5 becomes 37. Each equipment
        // item is scaled once per call.
        SysaTra.APIRespEquipment[] array3 = playerEquipments;
        foreach (SysaTra.APIRespEquipment equipment in array3)
        {
            float equipRate = sPvpFight.player.getEquipRate(equipment.id);
            equipment.attack = (int)((float)equipment.attack * equipRate);
            equipment.defence = (int)((float)equipment.defence * equipRate);
            equipment.power = (int)((float)equipment.power * equipRate);
            int consumption = (int)((float)equipment.power_consumption * equipRate);
            // Power cost is kept at least 1; a cost of 1 at rate 0.5 truncates to 0 and is raised
            // back to 1.
            equipment.power_consumption = ((consumption < 1) ? 1 : consumption);
        }
        SysaTra.APIRespEquipment[] array4 = enemyEquip;
        foreach (SysaTra.APIRespEquipment equipment2 in array4)
        {
            float equipRate2 = sPvpFight.enemy.getEquipRate(equipment2.id);
            equipment2.attack = (int)((float)equipment2.attack * equipRate2);
            equipment2.defence = (int)((float)equipment2.defence * equipRate2);
            equipment2.power = (int)((float)equipment2.power * equipRate2);
            int consumption2 = (int)((float)equipment2.power_consumption * equipRate2);
            equipment2.power_consumption = ((consumption2 < 1) ? 1 : consumption2);
        }
        // Added after scaling, so defence, energy and hit point totals use the scaled numbers.
        SysaTra.APIRespEquipment[] array5 = playerEquipments;
        foreach (SysaTra.APIRespEquipment e in array5)
        {
            sPvpFight.player.addEquipment(e);
        }
        SysaTra.APIRespEquipment[] array6 = enemyEquip;
        foreach (SysaTra.APIRespEquipment e2 in array6)
        {
            sPvpFight.enemy.addEquipment(e2);
        }
        if (sPvpFight.tutorialLevel <= 0)
        {
            sPvpFight.player.initHpAndLevel(playerLevel);
            sPvpFight.enemy.initHpAndLevel(enemyData.level);
        }
        else
        {
            sPvpFight.player.initTutoHP(TUTORIAL_HP, 1);
            sPvpFight.enemy.initTutoHP(TUTORIAL_HP, 1);
        }
        // Both fighters begin with full energy, replacing the tutorial value of 100.
        CharData[] array7 = characters;
        foreach (CharData charData in array7)
        {
            charData.initPower();
        }
    }

    /// <summary>
    /// Loads the first weapon model of every choice for both sides, so each fighter needs at least
    /// one weapon of every style here.
    /// </summary>
    public void prepareDefaultWeaponModels()
    {
        SPvpFight sPvpFight = this;
        Message[] array = new Message[3]
        {
            Message.CHOISE_SHA,
            Message.CHOISE_ZAN,
            Message.CHOISE_TOU
        };
        foreach (Message choise in array)
        {
            for (int i = 0; i < 2; i++)
            {
                SysaTra.APIRespEquipment topWeapon = characters[i].getTopWeapon(EnumsModule.choiseToStyle(choise));
                sPvpFight.prepareEquipmentModel((Side)i, choise, topWeapon.model_name);
            }
        }
    }

    /// <summary>
    /// Pushes hit points to the life bars and energy to the meters, truncating to int.
    /// </summary>
    public void updateLife()
    {
        for (int i = 0; i < 2; i++)
        {
            CharData charData = characters[i];
            int hitPointMax = (int)charData.hitPointMax;
            int hitPoint = (int)charData.hitPoint;
            int ePowerMax = (int)charData.ePowerMax;
            int epower = (int)charData.epower;
            Boo.Lang.Hash lifeParams = new Boo.Lang.Hash();
            lifeParams.Add("val", hitPoint);
            lifeParams.Add("max", hitPointMax);
            logo_life[i].SendMessage("setLife", lifeParams);
            Boo.Lang.Hash powerParams = new Boo.Lang.Hash();
            powerParams.Add("val", epower);
            powerParams.Add("max", ePowerMax);
            logo_life_meter[i].SendMessage("setLife", powerParams);
            // The numeric label shows energy with two-digit padding: epower 7 of 40 reads "07/40".
            logo_hitpoint_num[i].SendMessage("setText", string.Format("{0:D2}/{1:D2}", epower, ePowerMax));
        }
    }

    private void initGUIs()
    {
        SPvpFight sPvpFight = this;
        logo_flick = new GameObject[4]
        {
            NMHBehaviour.findAndDisable("FlickUp"),
            NMHBehaviour.findAndDisable("FlickDown"),
            NMHBehaviour.findAndDisable("FlickLeft"),
            NMHBehaviour.findAndDisable("FlickRight")
        };
        // flick_flags and logo_flick are indexed by the same flick index, so their lengths must
        // match.
        if (logo_flick.Length != flick_flags.Length)
        {
            throw new AssertionFailedException("logo_flick.Length == flick_flags.Length");
        }
        consoles = GameObject.Find("Console");
        console_buttons = new GameObject[3]
        {
            GameObject.Find("Button1Sha"),
            GameObject.Find("Button2Zan"),
            GameObject.Find("Button3Tou")
        };
        console_button_effects = new ConsoleButtonEffect[3]
        {
            new ConsoleButtonEffect("Button1Sha/Color", "Button1Sha/icon", "Button1Sha/EpointSha", "DiskC"),
            new ConsoleButtonEffect("Button2Zan/Color", "Button2Zan/icon", "Button2Zan/EpointZAN", "LineL/DiskL"),
            new ConsoleButtonEffect("Button3Tou/Color", "Button3Tou/icon", "Button3Tou/EpointTou", "LineR/DiskR")
        };
        logo_epoint = new GameObject[3]
        {
            GameObject.Find("EpointZAN"),
            GameObject.Find("EpointSha"),
            GameObject.Find("EpointTou")
        };
        // The console stays hidden until each set starts.
        consoles.SetActiveRecursively(false);
        logo_life = new GameObject[2]
        {
            GameObject.Find("LifePlayer"),
            GameObject.Find("LifeEnemy")
        };
        logo_life_meter = new GameObject[2]
        {
            GameObject.Find("EnergyPlayer"),
            GameObject.Find("EnergyEnemy")
        };
        logo_lose = NMHBehaviour.findAndDisable("LogoLose");
        logo_win = NMHBehaviour.findAndDisable("Logowin");
        logo_guruguru = NMHBehaviour.findAndDisable("Tubazeriai/guruguru");
        if (!(logo_guruguru != null))
        {
            throw new AssertionFailedException("logo_guruguru != null");
        }
        logo_aiko = NMHBehaviour.findAndDisable("Tubazeriai");
        logo_combo = GameObject.Find("LogoCombo");
        logo_combonum = GameObject.Find("ComboNum");
        NMHBehaviour.disableGameObject(logo_combo);
        logo_deck_player = NMHBehaviour.findAndDisable("DeckPlayer");
        logo_deck_enemy = NMHBehaviour.findAndDisable("DeckEnemy");
        logo_suddendeath = NMHBehaviour.findAndDisable("LogoSD");
        logo_hitpoint_num = new GameObject[2]
        {
            GameObject.Find("HitPointNumPlayer"),
            GameObject.Find("HitPointNumEnemy")
        };
        logo_hissatu = NMHBehaviour.findAndDisable("Hissatu");
        jankenResultLogoes = new GameObject[3][]
        {
            new GameObject[3]
            {
                NMHBehaviour.findAndDisable("Strike0"),
                NMHBehaviour.findAndDisable("Strike1"),
                NMHBehaviour.findAndDisable("Strike2")
            },
            new GameObject[3]
            {
                NMHBehaviour.findAndDisable("Break0"),
                NMHBehaviour.findAndDisable("Break1"),
                NMHBehaviour.findAndDisable("Break2")
            },
            new GameObject[3]
            {
                NMHBehaviour.findAndDisable("Crash0"),
                NMHBehaviour.findAndDisable("Crash1"),
                NMHBehaviour.findAndDisable("Crash2")
            }
        };
        attack_huds = new AttackHUD[2]
        {
            new AttackHUD("UseAttackPlayer"),
            new AttackHUD("UseAttackEnemy")
        };
        sPvpFight.disableAllResultLogoes();
        // The stock is hidden here and shown again when MainProg calls init at the start of the
        // first set.
        sPvpFight.choiseStock.disable();
    }

    private void updateConditionStatus()
    {
        // Index 0 is the player and 1 the enemy, matching characters.
        CurrentCondition.hp[0] = player.hitPoint;
        CurrentCondition.hp[1] = enemy.hitPoint;
        CurrentCondition.epower[0] = player.epower;
        CurrentCondition.epower[1] = enemy.epower;
        CurrentCondition.favStyle[0] = player.style;
        CurrentCondition.favStyle[1] = enemy.style;
    }

    /// <summary>
    /// Scene driver coroutine: loading and setup, an endless set loop that exits when
    /// CheckEndOfBattle reports a death, then the finish animation, the result request and the
    /// scene change.
    /// </summary>
    public IEnumerator MainProg()
    {
        bool endRequestFailed = false;
        bool endRequestDone = false;
        CurrentUIData uiData = null;

        FullNowLoadingMask loadingMask = SystemProgram.GetCommonPanelUI().FullNowLoading;
        if (loadingMask != null)
        {
            loadingMask.show();
        }
        CommonPanelUI commonPanel = SystemProgram.GetCommonPanelUI();
        if (commonPanel != null)
        {
            commonPanel.disable();
        }
        initGUIs();
        // Waits until the login either succeeds or reports an error; either one ends the wait.
        if (useTutorialChar > 0)
        {
            LoginContext.DoLogin();
            LoginContext login = LoginContext.Instance();
            while (!login.wasLogin && !login.isError)
            {
                yield return null;
            }
        }
        // Bundles are loaded one group at a time, and the BGM and stage bundles are unloaded right
        // after their assets are instantiated.
        ResourceLoader.LoadPVPBGMBundles();
        while (!ResourceLoader.IsPVPBGMBundlesReady())
        {
            yield return null;
        }
        NMHBehaviour.instantiateResource("PVPBGM");
        ResourceLoader.UnloadPVPBGMBundles();
        int stageIndex = PVPStageTable.Instance().getLastStageIndex();
        ResourceLoader.LoadStageBundles(stageIndex);
        while (!ResourceLoader.IsStageBundlesReady(stageIndex))
        {
            yield return null;
        }
        ResourceLoader.InstantiateStageMainAsset(stageIndex);
        ResourceLoader.UnloadStageBundles(stageIndex);
        ResourceLoader.LoadPvPBundles();
        while (!ResourceLoader.IsPvPBundlesReady())
        {
            yield return null;
        }
        ResourceLoader.LoadCharWpnMotBundles();
        while (!ResourceLoader.IsCharWpnMotBundlesReady())
        {
            yield return null;
        }
        // prepareCharData must run first because enemyData is read on the next line.
        prepareCharData();
        // Enemy level 12 against player level 10 gives 2; a stronger player gives a negative
        // value, clamped to 0.
        guruguruLevelDif = enemyData.level - playerLevel;
        if (guruguruLevelDif < 0)
        {
            guruguruLevelDif = 0;
        }
        if (tutorialLevel > 0)
        {
            // The tutorial script starts before the models load and runs alongside this coroutine.
            StartCoroutine(tutorialMain());
        }
        initCharModels();
        if (getChar(0) != null)
        {
            while (!getChar(0).charModel.isReady())
            {
                yield return null;
            }
        }
        if (getChar(1) != null)
        {
            while (!getChar(1).charModel.isReady())
            {
                yield return null;
            }
        }
        disableAndUnequipAll();
        prepareDefaultWeaponModels();
        updateLife();
        // Each set has three rounds; one of the four enemy stock slots is always left over.
        int roundNum = 3;
        StartPlaySet(characters[1].style, Message.IDLING, Side.ENEMY, false);
        int tsubazeriWinNum = 0;
        int superArtsNum = 0;
        if (loadingMask != null)
        {
            loadingMask.hide();
        }
        mode = Mode.IN_FIGHT;

        int comboNum = 0;
        int flickIndex = 0;
        float damage = 0f;

        // One set per pass; the loop is left only by the break statements after CheckEndOfBattle.
        while (true)
        {
            // Waits for the asset unload, then forces a collection; any exception from the
            // collection is ignored.
            yield return Resources.UnloadUnusedAssets();
            try
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception)
            {
            }
            enemyAttackPattern = UnityEngine.Random.Range(0, 6);
            disableAllResultLogoes();
            // HUD resets are wrapped so a missing deck object does not stop the fight.
            try
            {
                NMHBehaviour.enableGameObject(consoles);
                NMHBehaviour.enableCollider(consoles);
                NMHBehaviour.enableGameObject(logo_deck_player);
                NMHBehaviour.enableGameObject(logo_deck_enemy);
                logo_deck_player.SendMessage("resetDeck");
                logo_deck_enemy.SendMessage("resetDeck");
                NMHBehaviour.resetNGUIComponents(logo_deck_player);
                NMHBehaviour.resetNGUIComponents(logo_deck_enemy);
            }
            catch (Exception)
            {
            }
            for (int i = 0; i < 3; i++)
            {
                float powerConsumption = player.getTotalPowerConsumption((Style)i);
                logo_epoint[i].SendMessage("setText", string.Empty + powerConsumption);
            }
            // Each set refills half the energy cap and clamps at the cap: with a cap of 40, epower
            // 10 rises to 30, and 30 would reach 50 and be clamped to 40.
            for (int i = 0; i < 2; i++)
            {
                CharData charData = characters[i];
                charData.epower = charData.epower + charData.ePowerMax / 2f;
                if (!(charData.epower <= charData.ePowerMax))
                {
                    charData.epower = charData.ePowerMax;
                }
            }
            updateLife();
            // playerChoises and enemyChoises alias these rows, so the CHOISE_NONE written through
            // choises below is what the judge sees.
            Message[][] choises = new Message[2][]
            {
                new Message[roundNum],
                new Message[roundNum]
            };
            Message[] playerChoises = choises[0];
            Message[] enemyChoises = choises[1];
            Judgement[] judgements = new Judgement[roundNum];
            int[] winCounts = new int[2];
            foreach (GameObject button in console_buttons)
            {
                button.transform.localScale = Vector3.one;
            }
            // Tutorial level 1 stocks only SHA and level 2 only ZAN; otherwise the picks follow
            // the set's enemy pattern row.
            Message[] enemyStock = new Message[ChoiseStock.STOCK_NUM];
            for (int i = 0; i < ChoiseStock.STOCK_NUM; i++)
            {
                int level = tutorialLevel;
                if (level == 1)
                {
                    enemyStock[i] = Message.CHOISE_SHA;
                }
                else if (level == 2)
                {
                    enemyStock[i] = Message.CHOISE_ZAN;
                }
                else
                {
                    enemyStock[i] = EnemyChoise(enemyAttackPattern, i);
                }
            }
            choiseStock.init(enemyStock);

            for (int round = 0; round < roundNum; round++)
            {
                // Refreshed before each pick so that button states reflect energy after the
                // previous round's cost.
                setButtonEffect();
                message = Message.NO_MSG;
                // Resets the pending pick and waits for a select handler; endOfMotion's NEXT does
                // not end this wait.
                while (!isValidChoise(message))
                {
                    yield return null;
                }
                playerChoises[round] = message;
                Boo.Lang.Hash selectParams = new Boo.Lang.Hash();
                selectParams.Add("index", round);
                selectParams.Add("choise", message);
                logo_deck_player.SendMessage("setDeckIconWithDefaultColor", selectParams);
                enemyChoises[round] = choiseStock.pickUp();
                // Outside tutorials, a choice its owner cannot afford is replaced by CHOISE_NONE
                // before judging.
                if (tutorialLevel == 0)
                {
                    Side[] sides = new Side[2]
                    {
                        Side.PLAYER,
                        Side.ENEMY
                    };
                    foreach (Side side in sides)
                    {
                        CharData charData = characters[(int)side];
                        float powerConsumption = charData.getTotalPowerConsumption(choises[(int)side][round]);
                        if (!(powerConsumption <= charData.epower))
                        {
                            choises[(int)side][round] = Message.CHOISE_NONE;
                        }
                    }
                }
                Judgement judge = judgements[round] = JankenJudge(playerChoises[round], enemyChoises[round]);
                Side roundWinner = Side.NONE;
                Message winnerChoise = Message.NO_MSG;
                if (judge == Judgement.WIN)
                {
                    winCounts[0]++;
                    roundWinner = Side.PLAYER;
                    winnerChoise = playerChoises[round];
                }
                else if (judge == Judgement.LOSE)
                {
                    winCounts[1]++;
                    roundWinner = Side.ENEMY;
                    winnerChoise = enemyChoises[round];
                }
                enableResultLogo(round, judge);
                // Only the round winner pays the cost of its choice, and a tie costs nothing; a
                // winner with 30 energy and a cost of 25 keeps 5.
                if (judge != Judgement.TIE)
                {
                    CharData winner = characters[(int)roundWinner];
                    float powerConsumption = winner.getTotalPowerConsumption(winnerChoise);
                    winner.decEPower(powerConsumption);
                    updateLife();
                }
                Judgement playerJudge = judgements[round];
                Boo.Lang.Hash playerIconParams = new Boo.Lang.Hash();
                playerIconParams.Add("index", round);
                playerIconParams.Add("choise", playerChoises[round]);
                playerIconParams.Add("color_id", playerJudge);
                logo_deck_player.SendMessage("setDeckIcon", playerIconParams);
                // The enemy deck shows the mirrored result, so a player WIN colours the enemy icon
                // as LOSE.
                Judgement enemyJudge = invertJudge(playerJudge);
                Boo.Lang.Hash enemyIconParams = new Boo.Lang.Hash();
                enemyIconParams.Add("index", round);
                enemyIconParams.Add("choise", enemyChoises[round]);
                enemyIconParams.Add("color_id", enemyJudge);
                logo_deck_enemy.SendMessage("setDeckIcon", enemyIconParams);
            }

            // Holds resolution while the level 1 tutorial is still explaining; in other cases this
            // flag is false.
            while (pauseToPlayMotions)
            {
                yield return null;
            }
            NMHBehaviour.disableCollider(consoles);
            yield return new WaitForSeconds(NMHPVPTables.waitTimeForJankenResult[2]);
            NMHBehaviour.disableGameObject(consoles);
            prepareDefaultWeaponModels();
            NMHBehaviour.disableGameObject(logo_deck_player);
            NMHBehaviour.disableGameObject(logo_deck_enemy);
            disableAllResultLogoes();

            // All rounds are chosen first and their attacks play afterwards, in round order.
            for (int turn = 0; turn < roundNum; turn++)
            {
                Judgement judge = judgements[turn];
                Message playerChoise = playerChoises[turn];
                Message enemyChoise = enemyChoises[turn];
                Side attackerSide;
                Side defenderSide;
                Message attackChoise;
                // A new winner restarts the combo at 0, and a tie always resets it; the same side
                // winning again keeps counting.
                if (judge == Judgement.WIN)
                {
                    attackerSide = Side.PLAYER;
                    defenderSide = Side.ENEMY;
                    attackChoise = playerChoise;
                    if (prevwin != Side.PLAYER)
                    {
                        prevwin = Side.PLAYER;
                        comboNum = 0;
                    }
                }
                else if (judge == Judgement.LOSE)
                {
                    attackerSide = Side.ENEMY;
                    defenderSide = Side.PLAYER;
                    attackChoise = enemyChoise;
                    if (prevwin != Side.ENEMY)
                    {
                        prevwin = Side.ENEMY;
                        comboNum = 0;
                    }
                }
                else if (judge == Judgement.TIE)
                {
                    attackerSide = Side.PLAYER;
                    defenderSide = Side.ENEMY;
                    attackChoise = playerChoise;
                    prevwin = Side.NONE;
                    comboNum = 0;
                }
                else
                {
                    throw new Exception(RuntimeServices.op_Addition("unknown judgement:", judge));
                }

                // The tie clash plays first, then both sides deal damage, then a clash may start
                // and turn the tie into a win or loss.
                if (judge == Judgement.TIE)
                {
                    CurrentCondition.reset();
                    CurrentCondition.style = player.style;
                    CurrentCondition.choise = Message.TIE;
                    CurrentCondition.winnerSide = Side.PLAYER;
                    CurrentCondition.playerLost = false;
                    updateConditionStatus();
                    StartPlaySet();
                    while (isCameraPlaying())
                    {
                        yield return null;
                    }
                    EndPlaySet();
                    if (characters == null)
                    {
                        throw new AssertionFailedException("characters != null");
                    }
                    if (characters.Length != 2)
                    {
                        throw new AssertionFailedException("characters.Length == 2");
                    }
                    if (characters[0] == null)
                    {
                        throw new AssertionFailedException("characters[0] != null");
                    }
                    if (characters[1] == null)
                    {
                        throw new AssertionFailedException("characters[1] != null");
                    }
                    float[] tieAttacks = new float[2];
                    for (int i = 0; i < 2; i++)
                    {
                        // Both values use attackChoise, the player's pick, which on a tie is the
                        // same choice the enemy made.
                        tieAttacks[i] = characters[i].tieAttack(attackChoise);
                    }
                    for (int i = 0; i < 2; i++)
                    {
                        // Each side hits the other for at least 1 because of computeDamage, even
                        // when its clash value is 0.
                        damage = computeDamage(tieAttacks[i]);
                        characters[1 - i].decHitPoint(damage);
                    }
                    int rate;
                    try
                    {
                        // Any exception while computing the rate counts as rate 0, so no clash
                        // starts.
                        rate = tsubazeriRate(playerChoise, enemyChoise);
                    }
                    catch (Exception)
                    {
                        rate = 0;
                    }
                    // Clashes never start in tutorials; at rate 100 every remaining tie starts
                    // one.
                    if (tutorialLevel <= 0 && UnityEngine.Random.Range(0, 100) < rate)
                    {
                        tsubazeriNum++;
                        NMHBehaviour.enableGameObject(logo_aiko);
                        CharData tsubazeriChar = characters[0];
                        guruguruStart();
                        CurrentCondition.reset();
                        CurrentCondition.style = tsubazeriChar.style;
                        CurrentCondition.choise = Message.TSUBAZERI;
                        CurrentCondition.winnerSide = Side.PLAYER;
                        CurrentCondition.playerLost = false;
                        updateConditionStatus();
                        StartPlaySet();
                        while (isCameraPlaying())
                        {
                            yield return null;
                        }
                        EndPlaySet();
                        NMHBehaviour.disableGameObject(logo_aiko);
                        // The drag made while the clash played decides the round: reaching the
                        // required distance makes it a player win and counts toward
                        // tsubazeri_win_num, anything less makes it a loss.
                        if (!(dragDistance < guruguruRequiredDistance))
                        {
                            judge = Judgement.WIN;
                            attackerSide = Side.PLAYER;
                            defenderSide = Side.ENEMY;
                            attackChoise = playerChoise;
                            tsubazeriWinNum++;
                        }
                        else
                        {
                            judge = Judgement.LOSE;
                            attackerSide = Side.ENEMY;
                            defenderSide = Side.PLAYER;
                            attackChoise = enemyChoise;
                        }
                    }
                }

                if (judge != Judgement.TIE)
                {
                    CharData attacker = characters[(int)attackerSide];
                    CharData defender = characters[(int)defenderSide];
                    Style attackStyle = EnumsModule.choiseToStyle(attackChoise);
                    bool playerLost = judge == Judgement.LOSE;
                    // Every weapon of the attack style hits once, in list order.
                    SysaTra.APIRespEquipment[] deck = attacker.getWeapons(attackStyle);
                    bool isFavoriteStyle = attackStyle == attacker.style;
                    using (IEnumerator<object[]> attackSeq = genAttackSeq(comboNum, deck, isFavoriteStyle).GetEnumerator())
                    {
                        while (attackSeq.MoveNext())
                        {
                            object[] attack = attackSeq.Current;
                            // attack[0] already includes the +1 from genAttackSeq. With comboNum
                            // 0, the first hit reports combo 1 and comboNum becomes 1.
                            int combo = (int)attack[0];
                            SysaTra.APIRespEquipment weapon = attack[1] as SysaTra.APIRespEquipment;
                            float power = (float)attack[2];
                            // Hits without positive power are skipped without a camera play or
                            // combo increment, while the combo value in the sequence still counts
                            // their positions.
                            if (!(power > 0f))
                            {
                                continue;
                            }
                            damage = computeDamage(power);
                            prepareEquipmentModel(attackerSide, attackChoise, weapon.model_name);
                            comboNum++;
                            // The combo logo appears from the second consecutive hit onward.
                            if (comboNum >= 2)
                            {
                                NMHBehaviour.enableGameObject(logo_combo);
                                NMHBehaviour.resetNGUIComponents(logo_combo);
                                logo_combonum.SendMessage("setText", comboNum.ToString());
                            }
                            updateLife();
                            attack_huds[(int)attackerSide].start(damage, weapon.master.thumb);
                            CurrentCondition.combo = combo;
                            CurrentCondition.style = attacker.style;
                            CurrentCondition.choise = attackChoise;
                            CurrentCondition.winnerSide = attackerSide;
                            CurrentCondition.playerLost = playerLost;
                            updateConditionStatus();
                            StartPlaySet();
                            while (isCameraPlaying())
                            {
                                yield return null;
                            }
                            EndPlaySet();
                            // Damage lands after the camera play. Tutorials always hit the enemy
                            // for the fixed amount, whichever side attacked.
                            if (tutorialLevel <= 0)
                            {
                                defender.decHitPoint(damage);
                            }
                            else if (tutorialLevel == 1)
                            {
                                characters[1].decHitPoint(TUTORIAL1_DAMAGE);
                            }
                            else
                            {
                                characters[1].decHitPoint(TUTORIAL2_DAMAGE);
                            }
                            // Remaining weapons in the sequence are skipped once the defender
                            // dies.
                            if (defender.isDead)
                            {
                                break;
                            }
                        }
                    }
                    NMHBehaviour.disableGameObject(logo_combo);
                }
                if (CheckEndOfBattle())
                {
                    break;
                }
            }

            updateLife();
            disableAllResultLogoes();
            EndPlaySet();
            if (CheckEndOfBattle())
            {
                break;
            }
            // Super arts follow only when one side won all three rounds as judged at selection
            // time; clash results do not change winCounts.
            if ((winCounts[0] == roundNum || winCounts[1] == roundNum) && !everydayGuruguru)
            {
                // A full enemy sweep gives the enemy the attempt; otherwise it is the player's.
                Side artsSide = (winCounts[1] != roundNum) ? Side.PLAYER : Side.ENEMY;
                int targetIndex = 1 - (int)artsSide;
                CharData artsUser = characters[(int)artsSide];
                SysaTra.APIRespEquipment superArts = artsUser.getSuperArts();
                bool isPlayer = artsSide == Side.PLAYER;
                if (superArts != null)
                {
                    Style artsStyle = superArts.style;
                    string artsName = superArts.super_arts_name;
                    // The player must swipe in the displayed direction while the charge plays;
                    // clearSwipe discards swipes made earlier.
                    if (isPlayer)
                    {
                        clearSwipe();
                        flickIndex = UnityEngine.Random.Range(0, 4);
                        logo_flick[flickIndex].SetActiveRecursively(true);
                    }
                    NMHBehaviour.enableGameObject(logo_hissatu);
                    CurrentCondition.reset();
                    CurrentCondition.style = artsStyle;
                    CurrentCondition.choise = Message.HISSATSU_TAME;
                    CurrentCondition.winnerSide = artsSide;
                    CurrentCondition.playerLost = false;
                    updateConditionStatus();
                    StartPlaySet();
                    while (isCameraPlaying())
                    {
                        yield return null;
                    }
                    EndPlaySet();
                    NMHBehaviour.disableGameObject(logo_hissatu);
                    logo_flick[flickIndex].SetActiveRecursively(false);
                    bool success;
                    // The player succeeds when the flag for the shown direction was set during the
                    // charge, whatever other flags were set; the enemy succeeds on a percentage
                    // roll.
                    if (isPlayer)
                    {
                        success = flick_flags[flickIndex];
                    }
                    else
                    {
                        success = UnityEngine.Random.Range(0, 100) < debugEnemyHissatsuSuccRate;
                    }
                    if (success)
                    {
                        SysaTra.APIRespEquipment topWeapon = artsUser.getTopWeapon(superArts.style);
                        // Damage is the top weapon's attack times the super arts attack, with 1
                        // used when no weapon is returned; for example 20 × 3 = 60.
                        int weaponAttack = (topWeapon != null) ? topWeapon.attack : 1;
                        int artsDamage = weaponAttack * superArts.attack;
                        attack_huds[(int)artsSide].start(artsDamage, superArts.master.thumb);
                        StartPlaySet(artsName, (int)artsSide);
                        while (isCameraPlaying())
                        {
                            yield return null;
                        }
                        EndPlaySet();
                        characters[targetIndex].decHitPoint(artsDamage);
                        updateLife();
                        if (artsSide == Side.PLAYER)
                        {
                            superArtsNum++;
                        }
                    }
                }
            }
            if (CheckEndOfBattle())
            {
                break;
            }
            // Restores the enemy's idle pose before the next set.
            StartPlaySet(characters[1].style, Message.IDLING, Side.ENEMY, false);
        }

        endRequestFailed = false;
        // Tutorial battles send no result; other battles send the outcome, the clash wins and the
        // player's super arts count.
        if (tutorialLevel <= 0)
        {
            uiData = CurrentUIData.Instance();
            string sessionId = uiData.PvpPreResp.pvp_session_id;
            endRequestDone = false;
            SyretixPvpEndApiArgs endArgs = new SyretixPvpEndApiArgs();
            endArgs.pvp_session_id = sessionId;
            endArgs.is_win = mode == Mode.WIN;
            endArgs.tsubazeri_win_num = tsubazeriWinNum;
            endArgs.use_sparts_num = superArtsNum;
            SyretixApi.pvpEnd(endArgs, (SyretixApiResponse respbody) =>
            {
                SysaTra.APIRespPvpEnd pvpEndResp = new SysaTra.APIRespPvpEnd(respbody.result);
                int status = respbody.status;
                SyretixApiResponse.Status statusCode = (SyretixApiResponse.Status)status;
                // On status 0 each update block is read in its own try, so a missing key skips
                // only that update.
                if (status == 0)
                {
                    UserData userData = UserData.Instance();
                    try
                    {
                        JsonData playerUpdate = respbody.result["playerUpdate"];
                        if (playerUpdate != null)
                        {
                            userData.updatePlayerUpdate(playerUpdate);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        JsonData playerData = respbody.result["player"];
                        if (playerData != null)
                        {
                            userData.updatePlayer(playerData);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        JsonData userUpdate = respbody.result["userUpdate"];
                        if (userUpdate != null)
                        {
                            userData.updatePlayerUpdate(userUpdate);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        uiData.PvpEndResp = pvpEndResp;
                    }
                    catch (Exception ex)
                    {
                        string text = "reqnmhspapi ok_block: " + ex.ToString();
                        NetLogger.AppLog(text, "SPvpFight", 957);
                        UnityEngine.Debug.LogError(text);
                    }
                }
                else
                {
                    // A failed status marks the request as failed and shows an error popup,
                    // falling back to a communication error when the pvp-specific popup does not
                    // handle it.
                    endRequestFailed = true;
                    if (!UIBeforeSetting.PvpErrorPop(statusCode))
                    {
                        PopupBoard.CommunicationError(statusCode, "my_room");
                    }
                }
                endRequestDone = true;
            }, (OsaError errcode) =>
            {
                // A transport error also marks failure, and it always sets the done flag so the
                // wait below ends.
                endRequestFailed = true;
                PopupBoard.CommunicationError(errcode, "my_room");
                endRequestDone = true;
            });
        }
        // The finish animation plays while the request is in flight.
        prepareDefaultWeaponModels();
        if (mode == Mode.WIN)
        {
            NMHBehaviour.enableGameObject(logo_win);
            CurrentCondition.reset();
            CurrentCondition.style = player.style;
            CurrentCondition.choise = Message.WIN_FINISH;
            CurrentCondition.winnerSide = Side.PLAYER;
            CurrentCondition.playerLost = false;
            updateConditionStatus();
        }
        else
        {
            NMHBehaviour.enableGameObject(logo_lose);
            CurrentCondition.reset();
            CurrentCondition.style = enemy.style;
            CurrentCondition.choise = Message.LOSE_FINISH;
            CurrentCondition.winnerSide = Side.ENEMY;
            CurrentCondition.playerLost = false;
            updateConditionStatus();
        }
        StartPlaySet();
        while (isCameraPlaying())
        {
            yield return null;
        }
        EndPlaySet();
        // Tutorials move on right away to the win scene, whether the fight was won or lost.
        if (tutorialLevel > 0)
        {
            SystemProgram.ChangeAlmighty(nextWinScene);
        }
        else
        {
            // The scene change waits for the request to finish; on failure the coroutine ends here
            // and leaves navigation to the popup.
            while (!endRequestDone)
            {
                yield return null;
            }
            if (endRequestFailed)
            {
                yield break;
            }
            if (mode == Mode.WIN)
            {
                SystemProgram.ChangeAlmighty(nextWinScene);
            }
            else
            {
                SystemProgram.ChangeAlmighty(nextLoseScene);
            }
        }
    }

    /// <summary>
    /// The player is checked first, so if both fighters reach zero in the same tie clash, the
    /// result is a loss.
    /// </summary>
    public bool CheckEndOfBattle()
    {
        if (player.isDead)
        {
            mode = Mode.LOSE;
            return true;
        }
        if (enemy.isDead)
        {
            mode = Mode.WIN;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Picks the pattern table for the enemy's style, with a fallback table for any other style,
    /// and reads row p.
    /// </summary>
    public Message EnemyChoise(int p, int n)
    {
        int[] array;
        if (this.enemyStyle == Style.ASSASSIN)
        {
            int[][] enemyAttackPatternA = NMHPVPTables.enemyAttackPatternA;
            array = enemyAttackPatternA[p];
        }
        else if (this.enemyStyle == Style.HITMAN)
        {
            int[][] enemyAttackPatternH = NMHPVPTables.enemyAttackPatternH;
            array = enemyAttackPatternH[p];
        }
        else if (this.enemyStyle == Style.GRAPPLER)
        {
            int[][] enemyAttackPatternG = NMHPVPTables.enemyAttackPatternG;
            array = enemyAttackPatternG[p];
        }
        else
        {
            int[][] enemyAttackPatternN = NMHPVPTables.enemyAttackPatternN;
            array = enemyAttackPatternN[p];
        }
        // An index outside the row falls back to the row's first entry.
        return n >= 0 && n < array.Length ? ((Message)array[n]) : ((Message)array[0]);
    }

    public Judgement JankenJudge(Message me, Message ene)
    {
        // The table is indexed by the player's choice and then by the enemy's choice, so
        // CHOISE_NONE must also have entries.
        Judgement[][] jankenJudgeTable = NMHPVPTables.jankenJudgeTable;
        Judgement[] array = jankenJudgeTable[(int)me];
        return array[(int)ene];
    }

    public void endOfMotion()
    {
        // NEXT is not a valid choice, so this never completes MainProg's pick wait.
        message = Message.NEXT;
    }

    public void noLife(string name)
    {
    }

    /// <summary>
    /// The subscriptions are paired with OnDisable so that a disabled or destroyed object stops
    /// receiving the static gesture events.
    /// </summary>
    public void OnEnable()
    {
        FingerGestures.OnDragMove += onDrag;
        FingerGestures.OnSwipe += onSwipe;
    }

    public void OnDisable()
    {
        FingerGestures.OnDragMove -= onDrag;
        FingerGestures.OnSwipe -= onSwipe;
    }

    public void onDragBegin(Vector2 pos)
    {
        dragDistance = 0f;
    }

    public void onDrag(Vector2 pos, Vector2 v)
    {
        SPvpFight sPvpFight = this;
        // Adds the length of each movement, so circling counts the whole path rather than net
        // displacement.
        dragDistance += v.magnitude;
        if (logo_guruguru.active)
        {
            float num = sPvpFight.guruguruMaxScale - sPvpFight.guruguruMinScale;
            // With scale 0.2 to 1, a drag of 500 toward a required 1000 gives 0.2 + 0.8 × 0.5 =
            // 0.6; the result is clamped at 1, not at the maximum scale.
            float num2 = sPvpFight.guruguruMinScale + num * (dragDistance / sPvpFight.guruguruRequiredDistance);
            if (num2 > 1f)
            {
                num2 = 1f;
            }
            ExtensionModule.SetLocalScale(logo_guruguru, num2, num2, num2);
        }
    }

    public void onDragEnd(Vector2 pos)
    {
        dragDistance = 0f;
    }

    public void onSwipe(Vector2 p, FingerGestures.SwipeDirection d, float v)
    {
        SwipeData swipeData = new SwipeData();
        swipeData.pos = p;
        swipeData.dir = d;
        swipeData.vel = v;
        // Only buffered here; inputLoop turns the swipes into flags on its next frame.
        swipeBuffer.Add(swipeData);
    }

    /// <summary>
    /// Empties the buffer and all flags so that only swipes made afterward count.
    /// </summary>
    public void clearSwipe()
    {
        swipeBuffer.Clear();
        for (int i = 0; i < flick_flags.Length; i++)
        {
            flick_flags[i] = false;
        }
    }

    public IEnumerator inputLoop()
    {
        while (true)
        {
            // Yields before draining, so swipes from the current frame are handled on the
            // following one.
            yield return null;
            using (IEnumerator<SwipeData> enumerator = swipeBuffer.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    SwipeData current = enumerator.Current;
                    FingerGestures.SwipeDirection dir = current.dir;
                    if (dir == FingerGestures.SwipeDirection.Up)
                    {
                        flick_flags[0] = true;
                    }
                    else if (dir == FingerGestures.SwipeDirection.Down)
                    {
                        flick_flags[1] = true;
                    }
                    else if (dir == FingerGestures.SwipeDirection.Left)
                    {
                        flick_flags[2] = true;
                    }
                    else if (dir == FingerGestures.SwipeDirection.Right)
                    {
                        flick_flags[3] = true;
                    }
                }
            }
            // The buffer is emptied each frame, but the flags stay set until clearSwipe.
            swipeBuffer.Clear();
        }
    }

    public void guruguruStart()
    {
        SPvpFight sPvpFight = this;
        // Restarts the drag count and shrinks the logo to the minimum scale before the clash
        // plays.
        dragDistance = 0f;
        float num = sPvpFight.guruguruMinScale;
        ExtensionModule.SetLocalScale(logo_guruguru, num, num, num);
    }

    public static float favoriteStyleAdj(bool isFavoriteStyle)
    {
        return (float)(isFavoriteStyle ? NMHPVPTables.FAVORITE_STYLE_ADJ : NMHPVPTables.NON_FAVORITE_STYLE_ADJ);
    }

    /// <summary>
    /// Lazily yields one entry per weapon: the combo number, the weapon and its power, which is
    /// attack times the favourite-style factor times the combo adjustment. Starting from combo 2
    /// with three weapons, it yields combos 3, 4 and 5.
    /// </summary>
    public static IEnumerable<object[]> genAttackSeq(int curComboNum, SysaTra.APIRespEquipment[] deck, bool isFavoriteStyle)
    {
        float favoriteAdj = favoriteStyleAdj(isFavoriteStyle);
        for (int i = 0; i < deck.Length; i++)
        {
            // The checked context throws on integer overflow instead of wrapping.
            int newComboNum = checked(curComboNum + i + 1);
            float comboAdj = NMHPVPTables.comboAdjustment(newComboNum);
            SysaTra.APIRespEquipment equipment = deck[i];
            float power = equipment.attack * favoriteAdj * comboAdj;
            yield return new object[3]
            {
                newComboNum,
                equipment,
                power
            };
        }
    }

    /// <summary>
    /// Averages defence over any enumerable, coercing each element to an equipment item; an empty
    /// input gives 0.
    /// </summary>
    public static float computeDefense(object arms)
    {
        double total = 0.0;
        double count = 0.0;
        IEnumerator enumerator = RuntimeServices.GetEnumerable(arms).GetEnumerator();
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is SysaTra.APIRespEquipment))
            {
                current = RuntimeServices.Coerce(current, typeof(SysaTra.APIRespEquipment));
            }
            SysaTra.APIRespEquipment equipment = (SysaTra.APIRespEquipment)current;
            total += (double)equipment.defence;
            count += 1.0;
        }
        return (float)((count != 0.0) ? (total / count) : 0.0);
    }

    public static float computeDamage(float attack)
    {
        float num = attack;
        // Enforces a minimum of 1 damage per hit: 0.4 becomes 1, and 7.5 stays 7.5.
        return (num < 1f) ? 1f : num;
    }

    public Judgement invertJudge(Judgement j)
    {
        // WIN becomes LOSE, TIE stays, and any other value becomes WIN.
        return (j != Judgement.TIE) ? ((j != Judgement.WIN) ? Judgement.WIN : Judgement.LOSE) : j;
    }

    public void disableAllResultLogoes()
    {
        foreach (GameObject[] logoes in jankenResultLogoes)
        {
            for (int i = 0; i < logoes.Length; i++)
            {
                NMHBehaviour.disableGameObject(logoes[i]);
            }
        }
    }

    public void enableResultLogo(int setidx, Judgement judge)
    {
        // The row comes from the judgement and the column from the round, so both must be within
        // the three-by-three table.
        GameObject logo = jankenResultLogoes[(int)judge][setidx];
        NMHBehaviour.enableGameObject(logo);
        NMHBehaviour.resetNGUIComponents(logo);
    }

    public int tsubazeriRate(Message pchoise, Message echoise)
    {
        SPvpFight sPvpFight = this;
        Style style = EnumsModule.choiseToStyle(pchoise);
        Style style2 = EnumsModule.choiseToStyle(echoise);
        // The player's own style wins precedence: if the player's pick matches it, the player rate
        // applies; otherwise the enemy rate applies only when the enemy's pick matches its style,
        // and 0 applies when neither matches.
        return (style != playerStyle) ? ((style2 != enemyStyle) ? 0 : sPvpFight.tieTsubazeriEnemyStyle) : sPvpFight.tieTsubazeriMyStyle;
    }

    private static string choiseIcon(Message choise)
    {
        string result;
        // Any value other than the three choices, including CHOISE_NONE, shows the question icon.
        switch (choise)
        {
            case Message.CHOISE_SHA:
                result = "icon_shot.png";
                break;
            case Message.CHOISE_ZAN:
                result = "icon_slash.png";
                break;
            case Message.CHOISE_TOU:
                result = "icon_grap.png";
                break;
            default:
                result = "icon_q.png";
                break;
        }
        return result;
    }

    public void setButtonEffect()
    {
        // For each of the three buttons: forbidden when unaffordable, highlighted when the choice
        // matches the player's style, and plain otherwise.
        for (int i = 0; i < 3; i++)
        {
            CharData charData = characters[0];
            ConsoleButtonEffect consoleButtonEffect = console_button_effects[i];
            if (!charData.hasEnoughPower((Message)i))
            {
                consoleButtonEffect.forbidden();
            }
            else if (EnumsModule.choiseToStyle((Message)i) == playerStyle)
            {
                consoleButtonEffect.highLight();
            }
            else
            {
                consoleButtonEffect.disable();
            }
        }
    }

    public void selectZAN()
    {
        SPvpFight sPvpFight = this;
        // Outside tutorials only disableControlPanelButtons gates a press; in tutorials
        // buttonState must also be ACCEPT, and setting PRESSED blocks further presses until
        // tutorialMain accepts again.
        if (!disableControlPanelButtons && (sPvpFight.tutorialLevel <= 0 || buttonState == ButtonState.ACCEPT))
        {
            buttonState = ButtonState.PRESSED;
            SoundTable.play_pvpButton();
            message = Message.CHOISE_ZAN;
        }
    }

    public void selectSHA()
    {
        SPvpFight sPvpFight = this;
        if (!disableControlPanelButtons && (sPvpFight.tutorialLevel <= 0 || buttonState == ButtonState.ACCEPT))
        {
            buttonState = ButtonState.PRESSED;
            SoundTable.play_pvpButton();
            message = Message.CHOISE_SHA;
        }
    }

    public void selectTOU()
    {
        SPvpFight sPvpFight = this;
        if (!disableControlPanelButtons && (sPvpFight.tutorialLevel <= 0 || buttonState == ButtonState.ACCEPT))
        {
            buttonState = ButtonState.PRESSED;
            SoundTable.play_pvpButton();
            message = Message.CHOISE_TOU;
        }
    }

    /// <summary>
    /// Scripted guidance that runs beside MainProg. Each step waits for a dialogue to finish or for
    /// one highlighted button press, then locks the buttons again.
    /// </summary>
    public IEnumerator tutorialMain()
    {
        if (tutorialLevel == 1)
        {
            TutorialBase.DisableUI();
            disableControlPanelButtons = true;
            yield return new WaitForSeconds(1.5f);
            TutorialBase.Start("pvp1-1");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            // Holds MainProg's resolution until all three guided picks and their dialogues are
            // done.
            pauseToPlayMotions = true;
            TutorialBase.Start("mod2-pvp1-2-1");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod2-pvp1-2-2");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod2-pvp1-2-3");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod2-pvp1-2-4");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod2-pvp1-2-5");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod2-pvp1-2-6");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod2-pvp1-2-7");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod2-pvp1-2-8");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            // Releases the buttons and opens only the ZAN button for the first guided pick.
            disableControlPanelButtons = false;
            buttonState = ButtonState.ACCEPT;
            TutorialBase.DisableUIWithout("Console/Button2Zan");
            TutorialBase.Start("mod1-pvp1-3");
            // Resumes after the select handler sets PRESSED, which also delivered the pick to
            // MainProg.
            while (buttonState != ButtonState.PRESSED)
            {
                yield return null;
            }
            TutorialBase.Term();
            buttonState = ButtonState.FORBIDDEN;
            TutorialBase.DisableUI();
            yield return new WaitForSeconds(1f);
            TutorialBase.Start("mod2-pvp1-3");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod2-pvp1-3-2");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            buttonState = ButtonState.ACCEPT;
            TutorialBase.DisableUIWithout("Console/Button1Sha");
            TutorialBase.Start("mod1-pvp1-4");
            while (buttonState != ButtonState.PRESSED)
            {
                yield return null;
            }
            TutorialBase.Term();
            buttonState = ButtonState.FORBIDDEN;
            TutorialBase.DisableUI();
            yield return new WaitForSeconds(1f);
            TutorialBase.Start("mod2-pvp1-4-1");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod2-pvp1-4-2");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            buttonState = ButtonState.ACCEPT;
            TutorialBase.DisableUIWithout("Console/Button3Tou");
            TutorialBase.Start("mod1-pvp1-5-1");
            while (buttonState != ButtonState.PRESSED)
            {
                yield return null;
            }
            TutorialBase.Term();
            buttonState = ButtonState.FORBIDDEN;
            TutorialBase.DisableUI();
            TutorialBase.Start("mod2-pvp1-5-2");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod1-pvp1-5-3");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            // Lets MainProg play out the three chosen rounds.
            pauseToPlayMotions = false;
        }
        else
        {
            // Level 2 guides three TOU picks and never sets pauseToPlayMotions, so rounds resolve
            // as soon as all picks are made.
            TutorialBase.DisableUI();
            disableControlPanelButtons = true;
            yield return new WaitForSeconds(1.5f);
            TutorialBase.Start("pvp2-1");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod1-pvp2-1-2");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod1-pvp2-1-3");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod1-pvp2-6-4");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod1-pvp2-6-5");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod-pvp2-8-1");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod-pvp2-8-2");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            disableControlPanelButtons = false;
            buttonState = ButtonState.ACCEPT;
            TutorialBase.DisableUIWithout("Console/Button3Tou");
            TutorialBase.Start("mod-pvp2-8-3");
            while (buttonState != ButtonState.PRESSED)
            {
                yield return null;
            }
            TutorialBase.Term();
            buttonState = ButtonState.FORBIDDEN;
            TutorialBase.DisableUI();
            yield return new WaitForSeconds(1f);
            TutorialBase.Start("mod-pvp2-8-4");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            TutorialBase.Start("mod-pvp2-8-5");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            disableControlPanelButtons = false;
            buttonState = ButtonState.ACCEPT;
            TutorialBase.DisableUIWithout("Console/Button3Tou");
            TutorialBase.Start("pvp2-9");
            while (buttonState != ButtonState.PRESSED)
            {
                yield return null;
            }
            TutorialBase.Term();
            buttonState = ButtonState.FORBIDDEN;
            TutorialBase.DisableUI();
            yield return new WaitForSeconds(1f);
            TutorialBase.Start("mod-pvp2-9-2");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            disableControlPanelButtons = false;
            buttonState = ButtonState.ACCEPT;
            TutorialBase.DisableUIWithout("Console/Button3Tou");
            TutorialBase.Start("pvp2-10");
            while (buttonState != ButtonState.PRESSED)
            {
                yield return null;
            }
            TutorialBase.Term();
            buttonState = ButtonState.FORBIDDEN;
            TutorialBase.DisableUI();
            yield return new WaitForSeconds(3f);
            TutorialBase.Start("pvp2-11");
            while (TutorialBase.IsBusy())
            {
                yield return null;
            }
            // Level 2 ends by switching to "my_room" itself after its final dialogue, apart from
            // MainProg's own scene change.
            SystemProgram.ChangeAlmighty("my_room");
        }
    }
}
