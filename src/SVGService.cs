using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CrossSectionService
{
    public class SVGService : ISVGService
    {
        public string GetData(int value)
        {
            return string.Format("You entered: {0}", value);
        }

        public CompositeType GetDataUsingDataContract(CompositeType composite)
        {
            if (composite == null)
            {
                throw new ArgumentNullException("composite");
            }
            if (composite.BoolValue)
            {
                composite.StringValue += "Suffix";
            }
            return composite;
        }

        public Stream GetFloodGate(string stnID, string stnCode, float riverBedUp, float riverBedDown, float bankUp, float bankDown, float wlUp, float wlDown, float wlUpH, float wlUpHH, float wlDownH, float wlDownHH, bool isBinding, string textUp, string textDown)
        {
            throw new NotImplementedException();
        }

        public Stream GetPavement(string stnID, string stnCode, float pavement, float wl, float wlH, float wlHH, bool isBinding)
        {
            throw new NotImplementedException();
        }

        public CrossSectionData GetCrossSectionData(string stnID, string stnCode, DateTime onDate)
        {
            CrossSectionData data = null;
            foreach (var line in File.ReadLines(AppDomain.CurrentDomain.BaseDirectory + "App_Data/CrossSection.csv").Skip(1))
            {
                var f = line.Split(',');
                Func<int, float> n = i => float.Parse(f[i], CultureInfo.InvariantCulture);
                if (f[0] == stnID && f[1] == stnCode && DateTime.Parse(f[2], CultureInfo.InvariantCulture) <= onDate)
                {
                    data = new CrossSectionData { RiverBed = n(3), WlUp = n(4), WlDown = n(5), OnDate = f[2], WlUpColor = Color(n(4), n(6), n(7)), WlDownColor = Color(n(5), n(8), n(9)) };
                }
            }
            return data;
        }

        public static string Color(float wl, float h, float hh)
        {
            return wl >= hh ? "red" : wl >= h ? "orange" : "blue";
        }
    }
}
