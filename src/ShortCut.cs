/// <summary>
/// Maps a slot position to a reference id. The properties wrap the public fields, Reset zeroes
/// both, and the constructor takes the position first.
/// </summary>
public struct ShortCut {
    public int refid_;
    public int Pos_;
	
    public ShortCut(int vPos, int vRefid) {
        Pos_ = vPos;
        refid_ = vRefid;
    }

    public int refid {	
		set {refid_ = value;}
		get {return refid_;}
    }

    public int Pos {	
		set {Pos_ = value;}
		get {return Pos_;}
    }

    public void Reset() {
		Pos_ = 0;
        refid_ = 0;
    }
}
