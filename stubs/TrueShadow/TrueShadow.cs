// Stand-in for the TrueShadow UI package (LeTai.TrueShadow): a shadow effect that is only switched
// on and off.
using UnityEngine;

namespace LeTai.TrueShadow
{
    public class TrueShadow : MonoBehaviour
    {
    }
}
