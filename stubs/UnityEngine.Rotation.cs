// Stand-in for the Unity engine's transform rotation (Transform.localEulerAngles): a plain value, nothing is turned or drawn.
namespace UnityEngine
{
    public partial class Transform
    {
        public Vector3 localEulerAngles { get; set; }
    }
}
