// Stand-in for the Crystal Reports runtime (CrystalDecisions.CrystalReports.Engine): report
// sections. With no .rpt layout, a section exists for any index asked for and only keeps the
// format values callers set.
using System.Collections.Generic;
using System.Drawing;

namespace CrystalDecisions.CrystalReports.Engine {
    public class ReportDefinition {
        private readonly Sections sections = new Sections();
        public Sections Sections { get { return sections; } }
    }

    public class Sections {
        private readonly Dictionary<int, Section> items = new Dictionary<int, Section>();

        public Section this[int index] {
            get {
                Section s;
                if (!items.TryGetValue(index, out s))
                    items[index] = s = new Section();
                return s;
            }
        }
    }

    public class Section {
        private readonly SectionFormat format = new SectionFormat();
        public SectionFormat SectionFormat { get { return format; } }
    }

    public class SectionFormat {
        public Color BackgroundColor { get; set; }
        public bool EnableSuppress { get; set; }
    }
}
