/*
 * Event data carrying the custom native template ad that the event concerns.
 */
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class CustomNativeEventArgs : System.EventArgs
    {
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
