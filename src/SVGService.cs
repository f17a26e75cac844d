using System;
using System.IO;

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
            throw new NotImplementedException();
        }
    }
}
