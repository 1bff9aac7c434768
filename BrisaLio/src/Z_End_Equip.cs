/*
 * Holds an item's stats as floats and turns the positive ones into display strings, each keyed by
 * a fixed int code per stat. Every stat starts at 0 and stays out of the table until it is set
 * above 0.
 */
using System.Collections;
using System.Runtime.CompilerServices;

public class Z_End_Equip
{
    public float atk = 0f;
    public float atk1 = 0f;
    public float atk2 = 0f;
    public float crt = 0f;
    public float crt1 = 0f;
    public float def = 0f;
    public float defdamage = 0f;
    public float flee = 0f;
    public float hit = 0f;
    public float hpadd = 0f;
    public float intt = 0f;

    /// <summary>
    /// Keys run from 0 to 24, some written in hex (0x10 to 0x13 are 16 to 19, 0x15 to 0x18 are 21
    /// to 24). They do not follow the field order, so callers look values up by key. Each value is
    /// the stat cast to int, which drops the fraction: 3.9 becomes "3", and 0.5 becomes "0" even
    /// though it passed the test.
    /// </summary>
    public Hashtable GetVisibleInfo()
    {
        // A new table is built on each call, so editing it does not change the stats.
        Hashtable hashtable1 = new Hashtable();
        // Key 0 is tested only on atk1 but shows both atk1 and atk2: 12.7 and 20.2 give "12-20".
        if (this.atk1 > 0f)
        {
            hashtable1.Add(0, ((int) this.atk1) + "-" + ((int) this.atk2));
        }
        if (this.crt1 > 0f)
        {
            hashtable1.Add(1, ((int) this.crt1) + string.Empty);
        }
        if (this.def > 0f)
        {
            hashtable1.Add(2, ((int) this.def) + string.Empty);
        }
        if (this.hpadd > 0f)
        {
            hashtable1.Add(3, ((int) this.hpadd) + string.Empty);
        }
        if (this.spadd > 0f)
        {
            hashtable1.Add(4, ((int) this.spadd) + string.Empty);
        }
        if (this.speed2 > 0f)
        {
            hashtable1.Add(5, ((int) this.speed2) + string.Empty);
        }
        if (this.speed1 > 0f)
        {
            hashtable1.Add(6, ((int) this.speed1) + string.Empty);
        }
        if (this.str > 0f)
        {
            hashtable1.Add(7, ((int) this.str) + string.Empty);
        }
        if (this.intt > 0f)
        {
            hashtable1.Add(8, ((int) this.intt) + string.Empty);
        }
        if (this.mind > 0f)
        {
            hashtable1.Add(9, ((int) this.mind) + string.Empty);
        }
        if (this.vit > 0f)
        {
            hashtable1.Add(10, ((int) this.vit) + string.Empty);
        }
        if (this.mdef > 0f)
        {
            hashtable1.Add(11, ((int) this.mdef) + string.Empty);
        }
        if (this.addhp > 0f)
        {
            hashtable1.Add(12, ((int) this.addhp) + string.Empty);
        }
        if (this.addsp > 0f)
        {
            hashtable1.Add(13, ((int) this.addsp) + string.Empty);
        }
        if (this.nu > 0f)
        {
            hashtable1.Add(14, ((int) this.nu) + string.Empty);
        }
        if (this.truedef > 0f)
        {
            hashtable1.Add(15, ((int) this.truedef) + string.Empty);
        }
        if (this.truedamage > 0f)
        {
            hashtable1.Add(0x10, ((int) this.truedamage) + string.Empty);
        }
        if (this.defdamage > 0f)
        {
            hashtable1.Add(0x11, ((int) this.defdamage) + string.Empty);
        }
        if (this.wsdef > 0f)
        {
            hashtable1.Add(0x12, ((int) this.wsdef) + string.Empty);
        }
        if (this.speed3 > 0f)
        {
            hashtable1.Add(0x13, ((int) this.speed3) + string.Empty);
        }
        if (this.spa2 > 0f)
        {
            hashtable1.Add(20, ((int) this.spa2) + string.Empty);
        }
        if (this.spa1 > 0f)
        {
            hashtable1.Add(0x15, ((int) this.spa1) + string.Empty);
        }
        // crt, hit and flee come last at keys 22 to 24, apart from crt1 at key 1.
        if (this.crt > 0f)
        {
            hashtable1.Add(0x16, ((int) this.crt) + string.Empty);
        }
        if (this.hit > 0f)
        {
            hashtable1.Add(0x17, ((int) this.hit) + string.Empty);
        }
        if (this.flee > 0f)
        {
            hashtable1.Add(0x18, ((int) this.flee) + string.Empty);
        }
        return hashtable1;
    }

    /// <summary>
    /// Further stats, declared after the method but read by it like the ones above.
    /// </summary>
    public float mdef = 0f;
    public float spadd = 0f;
    public float speed1 = 0f;
    public float speed2 = 0f;
    public float spa1 = 0f;
    public float spa2 = 0f;
    public float speed3 = 0f;
    public float nu = 0f;
    public float str = 0f;
    public float truedamage = 0f;
    public float truedef = 0f;
    public float vit = 0f;
    public float wsdef = 0f;
    public float addhp = 0f;
    public float addsp = 0f;
    public float mind = 0f;
}
