/*
 * A point in 3D space given as three double coordinates.
 */
using System.Numerics;

namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    public class Location
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
