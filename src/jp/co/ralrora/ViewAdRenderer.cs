/*
 * Owns one ad for the serialized spotId. Awake creates it and hooks up load logging. Start applies
 * any frame setter on the same object before the first load and show. Later enables load and show
 * the ad again, and disables hide it.
 */
using UnityEngine;

namespace jp.co.ralrora
{
    public class ViewAdRenderer : MonoBehaviour
    {
        [SerializeField]
        private string spotId;

        private ViewAd viewAd;
        private ViewAdFrameSetter frameSetter;
        private bool isStarted;

        void Awake()
        {
            viewAd = AdManager.Instance.CreateViewAd(spotId);
            viewAd.callback.onAdLoaded += OnAdLoaded;
            viewAd.callback.onAdLoadFailed += OnAdLoadFailed;
        }
        
        void Start()
        {
            // GetComponent returns a single setter, so only one ViewAdFrameSetter on the object is
            // used.
            frameSetter = gameObject.GetComponent<ViewAdFrameSetter>();

            ApplyFrameSetter();
            viewAd.Load();
            viewAd.Show();
            isStarted = true;
        }

        /// <summary>
        /// The first enable, before Start, is left to Start, which applies the frame setter first.
        /// </summary>
        void OnEnable()
        {
            if (isStarted) {
                viewAd.Load();
                viewAd.Show();
            }
        }

        void OnDisable()
        {
            viewAd.Hide();
        }

        public void SetVisibility(bool isVisible)
        {
            viewAd.SetVisibility(isVisible);
        }

        /// <summary>
        /// Does nothing when the object has no ViewAdFrameSetter or when it is called before Start
        /// has looked one up.
        /// </summary>
        public void ApplyFrameSetter()
        {
            if (frameSetter != null) {
                frameSetter.SetFrame(viewAd);
            }
        }

        public void OnAdLoaded()
        {
            Debug.Log("[ViewAdRenderer]" + viewAd.GetAdNetwork() + " ad loaded.");
        }

        public void OnAdLoadFailed(string err)
        {
            Debug.Log("[ViewAdRenderer]" + viewAd.GetAdNetwork() + " ad load failed. " + err);
        }
    }

}
