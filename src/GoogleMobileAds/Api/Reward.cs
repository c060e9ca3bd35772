/*
 * Event arguments that describe a reward as a type string and a numeric amount.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
        public Reward()
        {
        }

        public string Type
        {
            get;
            set;
        }

        public double Amount
        {
            get;
            set;
        }
    }
}
