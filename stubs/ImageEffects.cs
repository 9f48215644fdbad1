// Stand-ins for the MotionBlur and GlowEffect image effects: plain behaviours that are switched on and off.
public class MotionBlur : UnityEngine.MonoBehaviour { }

public class GlowEffect : UnityEngine.MonoBehaviour { }
