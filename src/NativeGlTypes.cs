// The types NativeGl.Delegates names in its signatures (a GL binding's enums and handles) and
// HexLink.Owner's type; nothing reads more than their names.
public enum vn : uint { }
public enum wy : uint { }
public enum wb : uint { }
public enum fu : uint { }
public enum vq : uint { }
public enum vx : uint { }
public enum vs : uint { }
public enum fw : uint { }
public enum yj : uint { }
public enum xd : uint { }
public enum xv : uint { }
public enum xp : uint { }
public enum wg : uint { }
public enum yt : uint { }
public enum yq : uint { }
public enum yp : uint { }
public enum yh : uint { }
public enum yg : uint { }
public enum xw : uint { }
public enum xn : uint { }
public enum wq : uint { }
public enum wh : uint { }
public enum wa : uint { }
public enum vv : uint { }
public enum vh : uint { }
public enum fq : uint { }
public enum fo : uint { }
public enum fn : uint { }
public enum fl : uint { }
public class ar { }
