/*
 * Event arguments that carry a CustomNativeTemplateAd through the nativeAd property.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class CustomNativeEventArgs : EventArgs
    {
        public CustomNativeEventArgs()
        {
        }

        public CustomNativeTemplateAd nativeAd
        {
            get;
            set;
        }
    }
}
