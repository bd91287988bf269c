/*
 * Reward event data: the reward's type name and its amount.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : System.EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

}
