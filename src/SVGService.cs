/*
 * Renders river cross-sections as SVG: GetFloodGate draws an upstream and a downstream side around
 * a gate, and GetPavement draws one side. With binding, water levels come from a CSV row found by
 * GetCrossSectionData. Side scales levels between shared bounds and colors the water via Color,
 * and Svg wraps the markup.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.ServiceModel.Web;
using System.Text;

namespace CrossSectionService
{
    public class SVGService : ISVGService
    {
        public string GetData(int value)
        {
            return "You entered: " + value;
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
            var data = isBinding ? GetCrossSectionData(stnID, stnCode, DateTime.Now) : null;
            wlUp = data?.WlUp ?? wlUp;
            wlDown = data?.WlDown ?? wlDown;
            var min = Math.Min(riverBedUp, riverBedDown);
            // Shared bounds keep both sides on one vertical scale.
            var max = new[] { bankUp, bankDown, wlUp, wlDown }.Max();
            // Upstream spans x 0 to 190, the gate 190 to 210, and downstream 210 to 400.
            return Svg(Side(0, riverBedUp, bankUp, wlUp, wlUpH, wlUpHH, textUp, min, max) + "<path d=\"M190 0h20V320h-20\"/>" + Side(210, riverBedDown, bankDown, wlDown, wlDownH, wlDownHH, textDown, min, max));
        }

        public Stream GetPavement(string stnID, string stnCode, float pavement, float wl, float wlH, float wlHH, bool isBinding)
        {
            var data = isBinding ? GetCrossSectionData(stnID, stnCode, DateTime.Now) : null;
            wl = data?.WlUp ?? wl;
            // Pavement serves as both bed and bank, and the scale runs from pavement up to the
            // level.
            return Svg(Side(0, pavement, pavement, wl, wlH, wlHH, stnCode, pavement, wl));
        }

        public CrossSectionData GetCrossSectionData(string stnID, string stnCode, DateTime onDate)
        {
            CrossSectionData data = null;
            // Skips the header; a later matching row replaces an earlier one, and null means no
            // row matched.
            foreach (var f in File.ReadLines(AppDomain.CurrentDomain.BaseDirectory + "App_Data/CrossSection.csv").Skip(1).Select(l => l.Split(',')))
            {
                Func<int, float> n = i => float.Parse(f[i], CultureInfo.InvariantCulture);
                // A malformed date in a row with this ID and code throws, as does a malformed
                // number in a row that is used.
                if (f[0] == stnID && f[1] == stnCode && DateTime.Parse(f[2], CultureInfo.InvariantCulture) <= onDate)
                {
                    data = new CrossSectionData { RiverBed = n(3), WlUp = n(4), WlDown = n(5), OnDate = f[2], WlUpColor = Color(n(4), n(6), n(7)), WlDownColor = Color(n(5), n(8), n(9)) };
                }
            }
            return data;
        }

        public static string Color(float wl, float h, float hh)
        {
            // With h 4 and hh 6, a level of 5 gives orange and 6 gives red.
            return wl >= hh ? "red" : wl >= h ? "orange" : "blue";
        }

        private static string Side(int x, float bed, float bank, float wl, float h, float hh, string text, float min, float max)
        {
            // Maps max to y 20 and min to y 300; with min 0 and max 10, a level of 5 gives 160.
            Func<float, float> y = v => 20 + 280 * (max - v) / (max != min ? max - min : 1);
            // Water fills between level and bed only when the level is above the bed; the text is
            // XML-escaped.
            return string.Format(CultureInfo.InvariantCulture, "<path d=\"M{0} {1}h190V320h-190\"/>" + (wl > bed ? "<path d=\"M{0} {2}h190V{1}h-190\" fill=\"{3}\"/>" : "") + "<path d=\"M{0} {4}h190\" stroke=\"black\"/><text x=\"{0}\" y=\"15\">{5} {6}</text>", x, y(bed), y(wl), Color(wl, h, hh), y(bank), SecurityElement.Escape(text), wl);
        }

        private static Stream Svg(string body)
        {
            // Requires a current web request context.
            WebOperationContext.Current.OutgoingResponse.ContentType = "image/svg+xml";
            return new MemoryStream(Encoding.UTF8.GetBytes("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"400\" height=\"320\">" + body + "</svg>"));
        }
    }
}
