/*
 * Forwards a click on this object to the GalvaTraManager above it by calling OnEnd. The manager is
 * found in the parents when the component is reset in the editor, or at the first click if still
 * unset.
 */
using UnityEngine;
namespace BrisaLio
{
    public class Trailer_SkipButton : MonoBehaviour
    {
        public GalvaTraManager trailerManager;

        void Reset()
        {
            if (trailerManager == null)
            {
                trailerManager = transform.GetComponentInParent<GalvaTraManager>();
            }
        }

        void OnClick()
        {
            if (trailerManager == null)
            {
                trailerManager = transform.GetComponentInParent<GalvaTraManager>();
            }

            trailerManager.OnEnd();
        }
    }

}
