/// <summary>
/// A title id with an absolute expiry tick, set to Global.TimeTick plus time_limit. A negative
/// expire_time means the title never expires, so IsExpired stays false and TimeRemain returns -1.
/// Example: tick 1000 and limit 300 expire at 1300, and at tick 1100 there are 200 left.
/// </summary>
public class Title {
	public Title() {}

	public int ID;
	public long expire_time;

	public static Title Create(int tid, int time_limit) {
		return new Title {
			ID = tid,
			expire_time = (long)(Global.TimeTick + time_limit),
		};
	}
	public bool IsExpired() {
		if (expire_time < 0) {
			return false;
		}
		return (long)Global.TimeTick >= expire_time;
	}

	public int TimeRemain {
		get {
			if (expire_time < 0) {
				return -1;
			}
			return (int)(expire_time - (long)Global.TimeTick);
		}
	}
}
