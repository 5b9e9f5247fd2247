// Stand-in for the app's backend (see README): the map's REST routes that the app calls on the map
// host (geocoding a typed address, places around a point), answered in that host's own form (no
// {code, msg, data} wrapper) from the stored villages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace FENVALIX.Server
{
    public partial class BackendServer
    {
        static bool Names(string text, string name) { return name.Length > 0 && text.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0; }

        static string Location(double lon, double lat)
        {
            return lon.ToString("0.000000", CultureInfo.InvariantCulture) + "," + lat.ToString("0.000000", CultureInfo.InvariantCulture);
        }

        /// <summary>Great-circle distance in metres.</summary>
        static double Metres(double lon1, double lat1, double lon2, double lat2)
        {
            double rad = Math.PI / 180, dLat = (lat2 - lat1) * rad, dLon = (lon2 - lon1) * rad;
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat1 * rad) * Math.Cos(lat2 * rad) * Math.Pow(Math.Sin(dLon / 2), 2);
            return 6371000 * 2 * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }

        /// <summary>
        /// v3/geocode/geo?address=: the most precise place of the stored villages that the address
        /// names (a village's own address or name, else its county, city or province), at the centre
        /// of the stored villages there, with that region's code; no geocode when it names none.
        /// </summary>
        object Geocode(Req r)
        {
            string address = r["address"];
            var best = Store.villages.Select(v => (v, level: Names(address, v.addr) || Names(address, v.name) ? 4
                    : Names(address, v.countyName) ? 3 : Names(address, v.cityName) ? 2 : Names(address, v.provinceName) ? 1 : 0))
                .Where(x => x.level > 0).OrderByDescending(x => x.level).FirstOrDefault();
            if (best.v == null) return new { status = "1", info = "OK", count = "0", geocodes = new object[0] };
            Village b = best.v;
            Func<Village, string> region = v => best.level == 4 ? v.id : best.level == 3 ? v.countyAdcode : best.level == 2 ? v.cityAdcode : v.provinceAdcode;
            List<Village> there = Store.villages.Where(v => region(v) == region(b)).ToList();
            string adcode = best.level >= 3 ? b.countyAdcode : best.level == 2 ? b.cityAdcode : b.provinceAdcode;
            return new
            {
                status = "1", info = "OK", count = "1",
                geocodes = new[]
                {
                    new
                    {
                        formatted_address = address, country = "中国", province = b.provinceName, city = best.level >= 2 ? b.cityName : "",
                        district = best.level >= 3 ? b.countyName : "", adcode, location = Location(there.Average(v => v.longitude), there.Average(v => v.latitude)),
                    },
                },
            };
        }

        /// <summary>v3/place/around?location=lon,lat&amp;radius=: the stored villages within radius metres, nearest first.</summary>
        object PlacesAround(Req r)
        {
            string[] at = r["location"].Split(',');
            double lon = at.Length == 2 && double.TryParse(at[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double x) ? x : double.NaN;
            double lat = at.Length == 2 && double.TryParse(at[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double y) ? y : double.NaN;
            if (double.IsNaN(lon) || double.IsNaN(lat)) return new { status = "0", info = "INVALID_PARAMS", infocode = "20000", count = "0", pois = new object[0] };
            double radius = r.Dbl("radius") > 0 ? Math.Min(r.Dbl("radius"), 50000) : 3000;
            var pois = Store.villages.Select(v => (v, d: Metres(lon, lat, v.longitude, v.latitude))).Where(p => p.d <= radius).OrderBy(p => p.d)
                .Select(p => new
                {
                    p.v.id, p.v.name, type = "商务住宅;住宅区;住宅小区", typecode = "120302", address = p.v.addr, location = Location(p.v.longitude, p.v.latitude),
                    pname = p.v.provinceName, cityname = p.v.cityName, adname = p.v.countyName, pcode = p.v.provinceAdcode, adcode = p.v.countyAdcode,
                    distance = ((int)Math.Round(p.d)).ToString(CultureInfo.InvariantCulture),
                }).ToList();
            return new { status = "1", info = "OK", count = pois.Count.ToString(CultureInfo.InvariantCulture), pois };
        }
    }
}
