/*
 * Holds three multi-processing options and round-trips them through XML under the "MultiProc"
 * element name, using the same keys in both directions.
 */
using System.Xml;
using NETCommon;

namespace OCR.Engines.FR10
{
    class MPSettings : XmlDataObject
    {
        /// <summary>
        /// Has no initializer, so it starts at 0, the same value ReadFromXml passes for
        /// "RecProcCount".
        /// </summary>
        private int recProcessesCount;
        private int mpMode = 1;
        private bool usePhysicalCPUs = true;
        public MPSettings()
        {

        }

        #region overrides
        /// <summary>
        /// Property names and XML keys differ: Mode is stored as "MPMode" and RecProcessesCount as
        /// "RecProcCount". Search by key when tracing stored files.
        /// </summary>
        public override void ReadFromXml(XmlElement el)
        {
            ElementRW reader = new ElementRW(el);
            mpMode = reader.GetInt32("MPMode", 1);
            recProcessesCount = reader.GetInt32("RecProcCount", 0);
            usePhysicalCPUs = reader.GetBool("UsePhysicalCPUs", true);
        }

        /// <summary>
        /// writeElement decides whether "MultiProc" is given to ElementRW. The three writes mirror
        /// the reads key for key and must stay inside the using block, where ElementRW is still
        /// alive.
        /// </summary>
        public override void WriteToXml(XmlWriter writer, bool writeElement)
        {
            using (ElementRW elementWriter = new ElementRW(writer, writeElement ? "MultiProc" : ""))
            {

                elementWriter.WriteInt32("MPMode", mpMode);
                elementWriter.WriteInt32("RecProcCount", recProcessesCount);
                elementWriter.WriteBool("UsePhysicalCPUs", usePhysicalCPUs);
            }
        }
        #endregion overrides

        #region Properties
        public int Mode
        {
            get
            {
                return mpMode;
            }
            set
            {
                mpMode = value;
            }
        }

        public int RecProcessesCount
        {
            get
            {
                return recProcessesCount;
            }
            set
            {
                recProcessesCount = value;
            }
        }

        public bool UsePhysicalCPUs
        {
            get 
            {
                return usePhysicalCPUs;
            }
            set 
            {
                usePhysicalCPUs = value;
            }
        }
        #endregion Properties

    }
}
