// Stand-in for Lean Touch's LeanFingerTrail, the base class of LeanFingerLine.
using UnityEngine;

namespace Lean.Touch
{
    public class LeanFingerTrail : MonoBehaviour { }
}
