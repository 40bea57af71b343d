/*
 * Two read-only value holders: LabelFileInfo pairs a label file's name with its template name, and
 * DeviceInfo carries an available-memory figure given by its creator.
 */
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary
{
    /// <summary>
    /// Contains info about a label file
    /// </summary>
    public class LabelFileInfo
    {
        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string TemplateName
        {
            get
            {
                return _templateName;
            }
        }

        /// <summary>
        /// Empty by default, but both constructors overwrite them; a null argument is stored as
        /// null.
        /// </summary>
        private string _name = "";
        private string _templateName = "";

        public LabelFileInfo(string name, string templateName)
        {
            _name = name;
            _templateName = templateName;
        }

        /// <summary>
        /// Copies both strings from another instance; a null li throws NullReferenceException.
        /// </summary>
        public LabelFileInfo(LabelFileInfo li)
        {
            _name = li._name;
            _templateName = li._templateName;
        }
    }

    public class DeviceInfo
    {
        private int _avalableMemory = 0;
      
        public int AvalableMemory
        {
            get 
            {
                return _avalableMemory; 
            }
        }

        public DeviceInfo(int avalableMemory)
        {
            _avalableMemory = avalableMemory;
        }
    }

}
