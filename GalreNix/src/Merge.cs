/*
 * Plain settable data holder pairing a merge flag with a customer's id, name and image string.
 */
using System;
using System.Net.Http.Headers;

namespace GalreNix
{
    public class Merge
    {
        public Boolean IsMerge { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CheckImg { get; set; }
    }
}
