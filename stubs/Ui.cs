// A stand-in for Unity UI and TextMeshPro: the slider and text components that src/ calls.
// Written from src/'s calls; it is not their code.
namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text = "";
    }

    public class TextMeshPro : TMP_Text
    {
    }
}
