/// <summary>
/// Holds the sign time, the sign count and a today flag. isToday_ has no property and is reached
/// only as a field. reset zeroes all three.
/// </summary>
public struct SignIn {
    public long signTime_;
    public int  signCount_;
    public bool isToday_;
	
    public SignIn(long time, int count, bool istoday) {
        signTime_ = time;
        signCount_ = count;
		isToday_ = istoday;
	}
    /// <summary>
    /// 设置签到时间
    /// </summary>
    public long SignTime {
        get { return signTime_; }
        set { signTime_ = value; }
    }
    /// <summary>
    /// 已签到次数
    /// </summary>

    public int signCount {
        get { return signCount_; }
        set { signCount_ = value; }
    }
    public void reset() {
		signTime_ = 0;
        signCount_ = 0;
		isToday_ = false;
    }
}
