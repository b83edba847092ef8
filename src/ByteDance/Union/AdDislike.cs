/*
 * Wraps an Android-side ad object and forwards dislike calls to it through JNI; a listener is
 * first wrapped in a DislikeInteractionCallback proxy before being handed over.
 */
using UnityEngine;

namespace ByteDance.Union {
	public sealed class AdDislike {
		private readonly AndroidJavaObject ad;

		internal AdDislike (AndroidJavaObject ad) {
			this.ad = ad;
		}

		public void ShowDislikeDialog () {
			ad.Call ("showDislikeDialog");
		}

		public void SetDislikeInteractionCallback (IDislikeInteractionListener listener) {
			var proxy = new DislikeInteractionCallback (listener);
			ad.Call ("setDislikeInteractionCallback", new object[1] {proxy});
		}
	}
}
