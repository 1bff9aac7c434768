/*
 * Keeps one boss health bar and draws it through the shared static Z_HpLogic. cutHp records each
 * hit and can switch the bar to a new target. Update then calls drawHpBar while the drained value
 * currentHp still trails Hp, and it hides the bar after 5 s without a hit. Health is laid out as
 * stacked stripes, each HPPERLINE wide in health and PW wide in pixels. fillHpBar splits a span
 * into per-stripe pieces, and drawHpPic draws each piece by type: 0 is remaining health, 1 is the
 * drain trail, and 2 is the white flash of a sharkPart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HpBarManager : MonoBehaviour
{
    private void Start()
    {
        // Static handles: a newer instance's Start overwrites both, and OnDestroy clears them
        // only when the current instance is destroyed.
        HpBarManager.Instants = this;
        HpBarManager.hp_logic = GameObject.Find("monster_boss_hp").GetComponent<Z_HpLogic>();
    }

    private void Update()
    {
        if (!this.visable)
        {
            return;
        }
        // cutHp resets deadTick, so this counts the seconds since the last hit.
        this.deadTick += Time.deltaTime;
        if (this.deadTick > 5f && this.visable && HpBarManager.hp_logic != null)
        {
            HpBarManager.hp_logic.hide();
            this.visable = false;
        }
        if (this.currentHp != this.Hp)
        {
            this.drawHpBar();
        }
    }

    public void setVisable(bool visable1)
    {
        this.visable = visable1;
    }

    public void cutHp(float f, float curHp, RENLETEC_ActorControl cur, int dir, float reduceRate1, float totalHp1, float hpperLine, string iconName)
    {
        this.reduceRate = 0.01f;
        this.visable = true;
        // A boss with less total health than one stripe gets a single stripe that it fills.
        if (totalHp1 < hpperLine)
        {
            hpperLine = totalHp1;
        }
        if (this.curBarEnemycollider != cur)
        {
            // A hit on a different target is ignored if that target is already dead, or if the
            // current bar took a hit less than 0.5 s ago. This keeps the bar from jumping between
            // enemies.
            if (curHp <= 0f)
            {
                return;
            }
            if (this.deadTick < 0.5f && this.curBarEnemycollider != null)
            {
                return;
            }
            this.initHpBar(dir, reduceRate1, totalHp1, hpperLine, cur, iconName);
        }
        else
        {
            HpBarManager.hp_logic.show(cur);
            this.visable = true;
        }
        this.cutHp(f, curHp, iconName);
    }

    public void initHpBar(int dir, float reduceRate1, float totalHp1, float hpperLine, RENLETEC_ActorControl cur, string iconName)
    {
        this.deadTick = 0f;
        this.TotalHp = totalHp1;
        this.cutdir = dir;
        this.HPPERLINE = hpperLine;
        this.reduceRate = reduceRate1;
        // This is the drain step for each drawHpBar call, for example 20000 × 0.01 = 200 health
        // per call.
        this.reduceSpeed = hpperLine * reduceRate1;
        this.curBarEnemycollider = cur;
        this.icon_res = iconName;
        this.enemyDead = false;
        this.sharkHpList.Clear();
        // Resets the display for the new target's maximum health, spirit type and buffs, then
        // shows it.
        HpBarManager.hp_logic.ScaleHp(cur.getMaxHp(), cur.enemy_InfoData.getSpirit_type(), cur.buffManager.buffList);
        HpBarManager.hp_logic.clearAllHp();
        HpBarManager.hp_logic.HideShowDead();
        HpBarManager.hp_logic.show(cur);
        this.visable = true;
    }

    public void cutHp(float f, float curHp, string iconName)
    {
        // Once the enemy is dead, later hits are dropped until initHpBar clears the flag.
        if (this.enemyDead)
        {
            return;
        }
        // curHp is the value before the hit. Example: curHp 100 with f 150 gives Hp −50, so f is
        // cut to 100, Hp is set to 0 and the death display starts.
        this.Hp = curHp;
        this.Hp -= f;
        if (this.Hp < 0f)
        {
            f += this.Hp;
            this.Hp = 0f;
            this.enemyDead = true;
            HpBarManager.hp_logic.StartShowDead(iconName);
        }
        this.deadTick = 0f;
        if (this.currentHp <= 0f)
        {
            return;
        }
        // A large gap drains over about 60 calls instead of at the base rate. Example: a gap of
        // 30000 gives 500 per call, which is more than 200.
        if ((this.currentHp - this.Hp) / 60f >= this.reduceSpeed)
        {
            this.reduceSpeed = (this.currentHp - this.Hp) / 60f;
        }
        else
        {
            this.reduceSpeed = this.HPPERLINE * this.reduceRate;
        }
        if (Const.Effect_Level_Fight == 3 && f != 0f)
        {
            HpBarManager.sharkPart sharkPart = null;
            // A single pending flash is stretched down to the new Hp. Otherwise a new flash spans
            // the lost health, truncated to whole numbers.
            if (this.sharkHpList.Count == 1)
            {
                sharkPart = (HpBarManager.sharkPart)this.sharkHpList[0];
                sharkPart.start = this.Hp;
            }
            else
            {
                sharkPart = new HpBarManager.sharkPart();
                sharkPart.start = (float)((int)this.Hp);
                sharkPart.end = (float)((int)(this.Hp + f));
                sharkPart.zm = this;
                // This sets the trail's start to the health before the hit.
                this.currentHp = sharkPart.end;
                this.sharkHpList.Add(sharkPart);
            }
        }
        // Fractional stripe count, for example Hp 30000 with HPPERLINE 20000 gives 1.5.
        this.currentLayer = this.Hp / this.HPPERLINE;
    }

    public void updataSharkList()
    {
        foreach (object obj in this.sharkHpList)
        {
            HpBarManager.sharkPart sharkPart = (HpBarManager.sharkPart)obj;
        }
    }

    public void fillHpBar(int x, int y, int w, int h, int ctype, HpBarManager.sharkPart p)
    {
        if (ctype == 0)
        {
            if (this.visable)
            {
                HpBarManager.hp_logic.DrawHp03(1, 0f, 0f, 0f, 0f, 0);
                HpBarManager.hp_logic.DrawHp01(this.icon_res, 1, 0f, 0f, 0f, 0f, 0);
            }
        }
        else if (ctype == 1)
        {
            if (this.visable)
            {
                HpBarManager.hp_logic.DrawHp02(1, 0f, 0f, 0f, 0f, 0);
                HpBarManager.hp_logic.DrawHp04(1, 0f, 0f, 0f, 0f, 0);
            }
        }
        else if (ctype == 2 && this.visable)
        {
            HpBarManager.hp_logic.DrawHp02(1, 0f, 0f, 0f, 0f, 0);
            HpBarManager.hp_logic.DrawHp04(1, 0f, 0f, 0f, 0f, 0);
        }
        int end = x + w;
        int pos = x;
        int stripe = 0;
        int visibleStripes = 2;
        // topStripe is the stripe that holds the span's end. Only it and the one below it are
        // drawn.
        int topStripe = end / (int)HpBarManager.PW;
        // Walks from x to x+w and cuts at each multiple of PW. Example with PW 234, x 0 and w 500:
        // 0–234 is more than 2·PW from the end and is skipped, stripe 1 is drawn 234 wide, and
        // stripe 2 is drawn 32 wide.
        while (pos <= end)
        {
            stripe = pos / (int)HpBarManager.PW;
            int offset = (int)((float)pos % HpBarManager.PW);
            bool reachesStripeEnd = false;
            if ((float)(end - pos) >= HpBarManager.PW)
            {
                reachesStripeEnd = true;
            }
            else
            {
                // A span shorter than PW that crosses a stripe edge has an end offset smaller than
                // its start offset.
                int endOffset = (int)((float)end % HpBarManager.PW);
                if (endOffset < offset)
                {
                    reachesStripeEnd = true;
                }
            }
            if (reachesStripeEnd)
            {
                int pieceWidth = (int)(HpBarManager.PW - (float)offset);
                if ((float)(end - pos) <= (float)visibleStripes * HpBarManager.PW)
                {
                    if (this.cutdir == 0)
                    {
                        this.drawHpPic(stripe, HpBarManager.PX + (float)offset, HpBarManager.PY + (float)y, (float)pieceWidth, (float)h, ctype, p, topStripe);
                    }
                    else
                    {
                        // With cutdir not 0, the piece is mirrored inside the stripe so the bar
                        // empties from the other side.
                        this.drawHpPic(stripe, HpBarManager.PX + HpBarManager.PW - (float)(offset + pieceWidth), HpBarManager.PY + (float)y, (float)pieceWidth, (float)h, ctype, p, topStripe);
                    }
                }
                pos += pieceWidth;
            }
            else
            {
                // When w is 0 the loop still runs once, with a zero-width piece.
                int lastWidth = end - pos;
                if ((float)(end - pos) <= (float)visibleStripes * HpBarManager.PW)
                {
                    if (this.cutdir == 0)
                    {
                        this.drawHpPic(stripe, HpBarManager.PX + (float)offset, HpBarManager.PY + (float)y, (float)lastWidth, (float)h, ctype, p, topStripe);
                    }
                    else
                    {
                        this.drawHpPic(stripe, HpBarManager.PX + HpBarManager.PW - (float)(offset + lastWidth), HpBarManager.PY + (float)y, (float)lastWidth, (float)h, ctype, p, topStripe);
                    }
                }
                pos = end + 1;
            }
        }
    }

    public void drawHpPic(int hpNum, float x, float y, float w, float h, int type, HpBarManager.sharkPart p, int totalLine)
    {
        if (!this.visable)
        {
            return;
        }
        HpBarManager.showTime += Time.deltaTime;
        if (type == 0)
        {
            // The top stripe, which is partly filled, and the stripe below it, which is full, use
            // different draw calls and are keyed by the stripe index.
            if (totalLine == hpNum)
            {
                HpBarManager.hp_logic.DrawHp01(this.icon_res, hpNum, x, y, w, h, hpNum);
            }
            else if (totalLine == hpNum + 1)
            {
                HpBarManager.hp_logic.DrawHp03(hpNum, x, y, w, h, hpNum);
            }
        }
        else if (type == 1)
        {
            if (w == 0f && h == 0f)
            {
                HpBarManager.hp_logic.DrawHp02(hpNum, 0f, 0f, 0f, 0f, 0);
            }
            if (totalLine == hpNum)
            {
                HpBarManager.hp_logic.DrawHp02(hpNum, x, y, w, h, 10000 + hpNum);
            }
            else if (totalLine == hpNum + 1)
            {
                HpBarManager.hp_logic.DrawHp04(hpNum, x, y, w, h, 10000 + hpNum);
            }
        }
        else if (type == 2)
        {
            // Flash pieces are 5 px narrower. Their two sprites are created on first use and kept
            // on the sharkPart so they can be hidden later.
            w -= 5f;
            if (w > 0f && p != null)
            {
                if (p.sprite == null)
                {
                    p.sprite = HpBarManager.hp_logic.getEmptyWhiteSprite();
                }
                if (p.sprite2 == null)
                {
                    p.sprite2 = HpBarManager.hp_logic.getEmptyWhiteSprite();
                }
                if (totalLine == hpNum)
                {
                    HpBarManager.hp_logic.DrawHpWhite(x, y, w, h, 20000, p.sprite);
                }
                else if (totalLine == hpNum + 1)
                {
                    HpBarManager.hp_logic.DrawHpWhite(x, y, w, h, 20000, p.sprite2);
                }
            }
        }
    }

    public void drawHpBar()
    {
        // Example: TotalHp 50000 and HPPERLINE 20000 give 585 px. Hp 30000 then gives 351 px,
        // which is stripe 1 filled to 117 px.
        float barWidth = HpBarManager.PW * (this.TotalHp / this.HPPERLINE);
        float hpWidth = barWidth * this.Hp / this.TotalHp;
        this.fillHpBar(0, 0, (int)hpWidth, (int)HpBarManager.PH, 0, null);
        if (this.currentHp != this.Hp)
        {
            float target = this.Hp;
            // While a flash is pending, the trail drains only down to the flash's upper bound.
            // Once the flash is removed, it drains to Hp.
            if (this.sharkHpList.Count > 0)
            {
                target = ((HpBarManager.sharkPart)this.sharkHpList[0]).end;
            }
            if (this.currentHp > target)
            {
                // The step stops at the target. If currentHp is below the target, for example
                // after healing, it jumps there at once.
                this.currentHp -= this.reduceSpeed;
                if (this.currentHp <= target)
                {
                    this.currentHp = target;
                }
            }
            else
            {
                this.currentHp = target;
            }
            if (G_LevelManager.instance != null && Const.Effect_Level_Fight > 1)
            {
                float drainWidth = barWidth * (this.currentHp - this.Hp) / this.TotalHp;
                // The trail starts where remaining health ends and is as wide as currentHp − Hp.
                this.fillHpBar((int)(0f + hpWidth), 0, (int)drainWidth, (int)HpBarManager.PH, 1, null);
            }
            if (this.sharkHpList.Count > 0)
            {
                // Finished flashes are gathered and removed after the loop, because changing an
                // ArrayList while enumerating it makes the enumerator throw.
                ArrayList arrayList = new ArrayList();
                foreach (object obj in this.sharkHpList)
                {
                    HpBarManager.sharkPart sharkPart = (HpBarManager.sharkPart)obj;
                    int finished = sharkPart.drawShark(barWidth, this.visable);
                    if (finished > 0)
                    {
                        arrayList.Add(sharkPart);
                    }
                }
                foreach (object obj in arrayList)
                {
                    HpBarManager.sharkPart item = (HpBarManager.sharkPart)obj;
                    this.sharkHpList.Remove(item);
                }
            }
        }
        else
        {
            this.fillHpBar((int)(0f + hpWidth), 0, 0, 0, 1, null);
        }
    }

    private void OnDestroy()
    {
        if (this == HpBarManager.Instants)
        {
            HpBarManager.Instants = null;
            HpBarManager.hp_logic = null;
        }
    }

    /// <summary>
    /// This matches the 5 s hide delay used as a literal in Update.
    /// </summary>
    public const float DEAD_HPBAR_CONTINUE_TIME = 5f;

    public static HpBarManager Instants;

    public int pid;

    public static Z_HpLogic hp_logic;

    public static float PX;

    public static float PY;

    /// <summary>
    /// Pixel width of one stripe, which stands for HPPERLINE health.
    /// </summary>
    public static float PW = 234f;

    public static float PH = 18f;

    public RENLETEC_ActorControl curBarEnemycollider;

    public string icon_res;

    public int cutdir;

    [HideInInspector]
    public float currentLayer;

    [HideInInspector]
    public float TotalHp = 10000f;

    /// <summary>
    /// Health per stripe. cutHp caps it at the target's total health.
    /// </summary>
    public float HPPERLINE = 20000f;

    [HideInInspector]
    public float reduceSpeed = 50f;

    public float Hp = 10000f;

    /// <summary>
    /// The drained value shown by the trail. It moves toward Hp by reduceSpeed on each drawHpBar
    /// call.
    /// </summary>
    public float currentHp = 10000f;

    [HideInInspector]
    public float reduceRate = 0.01f;

    public ArrayList sharkHpList = new ArrayList();

    public static float showTime;

    public bool visable;

    public float deadTick;

    public bool enemyDead;

    /// <summary>
    /// The lifetime of one flash in seconds.
    /// </summary>
    public static float sharkTick = 0.17f;

    /// <summary>
    /// A white flash over the health range start to end that was just lost. drawHpBar drives it
    /// each frame until it expires.
    /// </summary>
    public class sharkPart
    {
        public int drawShark(float REAL_W, bool visable)
        {
            // The health range is converted to pixels with the same scale as drawHpBar.
            float width = REAL_W * (this.end - this.start) / this.zm.TotalHp;
            float left = REAL_W * this.start / this.zm.TotalHp;
            if (visable)
            {
                this.zm.fillHpBar((int)(0f + left), 0, (int)width, (int)HpBarManager.PH, 2, this);
            }
            this.tick += Time.deltaTime;
            // After more than sharkTick seconds, the sprites are hidden and 1 is returned so the
            // caller removes this flash.
            if (this.tick > HpBarManager.sharkTick)
            {
                this.tick = 0f;
                if (visable)
                {
                    HpBarManager.hp_logic.HideHpWhite(this.sprite);
                    HpBarManager.hp_logic.HideHpWhite(this.sprite2);
                }
                return 1;
            }
            return 0;
        }

        public float start;

        public float end;

        public float tick;

        public HpBarManager zm;

        public UISprite sprite;

        public UISprite sprite2;
    }
}
