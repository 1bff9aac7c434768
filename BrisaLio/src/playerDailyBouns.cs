/*
 * Tracks fifteen daily bonus slots and fifteen sign-in flags loaded from a server SFS array.
 * Streak queries scan the sign-in flags. getLastContinuneLoginDays also unlocks bonus slots from 0
 * to 1 up to the longest streak, and the show and count queries look for slots in state 1.
 */
using Sfs2X.Entities.Data;

public class playerDailyBouns
{
    public const int BOUNS_STATE_LOCKED = 0;
    // 封包结果：未领取
    private const int BOUNS_STATE_CANBEGET = 1;
    // 封包结果：已领取
    private const int BOUNS_STATE_GETTED = 2;
    // 签到状态：未签到
    private const int DAILY_STATE_NOTSIGNIN = 0;
    // 签到状态：已签到
    private const int DAILY_STATE_SIGNIN = 1;
    private const int DAILYBOUNS_COUNT = 15;

    private long lastLoginBounsTime;
    private int firstLastLogin;
    private int dailyBounsCurrentDay;
    // 封包领取状态（0未开启 1可领取 2已领取）
    private int[] dailyBouns = new int[DAILYBOUNS_COUNT];
    // 签到状态（0未签到 1已签到）
    private int[] dailySignIn = new int[DAILYBOUNS_COUNT];
    public playerDailyBouns()
    {

    }

    static playerDailyBouns Instants = null;
    public static playerDailyBouns getInstants()
    {
        if (Instants == null) { Instants = new playerDailyBouns(); }
        return Instants;
    }
    public int[] getDailyBouns()
    {
        return dailyBouns;
    }
    public int[] getdailySignIn()
    {
        return dailySignIn;
    }

    public long getLastLoginBounsTime()
    {
        return lastLoginBounsTime;
    }
    public void setLastLoginBounsTime(long lastLoginBounsTime)
    {
        this.lastLoginBounsTime = lastLoginBounsTime;
    }
    public int getFirstLastLogin()
    {
        return firstLastLogin;
    }
    public void setFirstLastLogin(int firstLastLogin)
    {
        this.firstLastLogin = firstLastLogin;
    }
    public int getDailyBounsCurrentDay()
    {
        return dailyBounsCurrentDay;
    }
    public void setDailyBounsCurrentDay(int dailyBounsCurrentDay)
    {
        this.dailyBounsCurrentDay = dailyBounsCurrentDay;
    }
    /// <summary>
    /// After the long and int header, bonus states are read only while the array has more slots.
    /// The sign-in block (fifteen flags plus the current day) is read only if data remains, and is
    /// then expected to be complete. Slots not read keep their old values, e.g. size 17 fills
    /// header and bonuses but leaves sign-in untouched.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        setLastLoginBounsTime(sfsa.GetLong(index++));
        setFirstLastLogin(sfsa.GetInt(index++));//第一次登陆第几个
        for (int i = 0; i < DAILYBOUNS_COUNT; i++)
        {
            if (sfsa.Size() > index)
            {
                dailyBouns[i] = sfsa.GetInt(index++);
            }
        }
        // 签到状态
        if (sfsa.Size() > index)
        {
            for (int j = 0; j < DAILYBOUNS_COUNT; j++)
            {
                dailySignIn[j] = sfsa.GetInt(index++);
            }
            //最近有没有签到
            setDailyBounsCurrentDay(sfsa.GetInt(index++));
        }

        return index;
    }
    // 得到当前连续登录的天数
    public int getLastContinuneLoginDays()
    {
        // Computes the longest run of signed-in slots anywhere in the fifteen, e.g. flags
        // 1,1,0,1,1,1,0… give 3. It then unlocks bonus slots 0 to 2 if still locked, leaving
        // claimed slots at 2.
        int currentContinuneLoginDays = 0;
        // 最大连续天数
        int maxContinuneLoginDays = 0;
        for (int i = 0; i < DAILYBOUNS_COUNT; i++)
        {
            if (dailySignIn[i] == DAILY_STATE_SIGNIN)
            {
                currentContinuneLoginDays++;
            }
            else
            {
                currentContinuneLoginDays = 0;
            }
            if (maxContinuneLoginDays < currentContinuneLoginDays)
            {
                maxContinuneLoginDays = currentContinuneLoginDays;
            }
        }
        for (int i = 0; i < maxContinuneLoginDays; i++)
        {
            if (dailyBouns[i] == BOUNS_STATE_LOCKED)
            {
                dailyBouns[i] = BOUNS_STATE_CANBEGET;
            }
        }

        return maxContinuneLoginDays;
    }

    public int SignIn(Z_Player_Manager player, int postion)
    {
        // postion must be 0 to 14. The result is the longest run after this sign-in, and the bonus
        // unlock also takes effect.
        dailySignIn[postion] = DAILY_STATE_SIGNIN;
        // 当前连续登录签到的天数
        int currentContinuneLoginDays = getLastContinuneLoginDays();

        // 如果今天之前都登录过，解锁今天的封包
        return currentContinuneLoginDays;
    }
    /// <summary>
    /// 是否显示登录送豆按钮
    /// </summary>
    /// <returns></returns>
    public bool isNeedShowLoginInBouns()
    {
        for (int i = 0; i < dailyBouns.Length; i++)
        {
            if (dailyBouns[i] == BOUNS_STATE_CANBEGET)
            {
                return true;
            }
        }
        return false;
    }
    public int getLoginCanGetNumber()
    {
        int loginGetNumber = 0;
        for (int i = 0; i < dailyBouns.Length; i++)
        {
            if (dailyBouns[i] == BOUNS_STATE_CANBEGET)
            {
                loginGetNumber++;
            }
        }
        return loginGetNumber;
    }
    public int getCurrentContinuneLoginDays()
    {
        // Returns the length of the last run that an unsigned slot ends; a run still going at slot
        // 14 is not recorded. For example, 1,1,0,1,0,… gives 1, and all fifteen signed gives 0.
        int lastContinuneLoginDays = 0;
        int currentDays = 0;
        for (int i = 0; i < DAILYBOUNS_COUNT; i++)
        {
            if (dailySignIn[i] == DAILY_STATE_SIGNIN)
            {
                currentDays++;
            }
            else
            {
                if (currentDays != 0)
                {
                    lastContinuneLoginDays = currentDays;
                }
                currentDays = 0;
            }
        }
        return lastContinuneLoginDays;
    }
}
