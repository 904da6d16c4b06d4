// Stands in for the Parse SDK's ParseGeoPoint; a plain value holder.
namespace Parse
{
	public struct ParseGeoPoint
	{
		public ParseGeoPoint(double latitude, double longitude) : this()
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}
}
