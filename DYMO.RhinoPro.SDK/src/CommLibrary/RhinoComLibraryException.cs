/*
 * Turns COM errors from the device library into RhinoComLibraryException with the application's
 * own resource messages. CreateFromComException passes the COM message and HRESULT to
 * TranslateComLibraryError. That method scans a table, built on first use, of groups that each tie
 * a set of known library message prefixes to one resource message, and formats the first match
 * with the error code. Messages that match nothing get a generic unknown-error message. The
 * original COMException stays attached as the inner exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace DYMO.RhinoPro.SDK.CommLibrary
{
    /// <summary>
    /// Translates exceptions on com specific to application specific (RhinoException)
    /// </summary>
    public class RhinoComLibraryException : RhinoException
    {
        #region COM ERROR'S
        /// <summary>
        /// Each constant is the exact opening text of an error message the COM library reports.
        /// They are compared as case-sensitive prefixes of the COM message, so any change to
        /// spelling, case or punctuation here stops that message from being recognised.
        /// </summary>
        private const string FAT_NAME_TOO_LONG = "The name is too long.";
        private const string INDEX_OUT_OF_BOUNDS = "Index out of bounds.";
        
        private const string FAT_FILE_NOT_FOUND = "File not found.";
        private const string FAT_FAILED_OPEN_FILE = "Failed to open file.";
        private const string FAT_FAILED_CREATE_FILE = "Failed to create file.";
        private const string FAT_FAILED_DELETE_FILE = "Failed to delete file.";
        private const string FAT_CORRUPT_FILE = "Checksum failure, corrupt file.";
        private const string FAT_FAILED_DELETE_DIRECTORY = "Failed to delete directory.";
        private const string FAT_FAILED_CREATE_DIRECTORY = "Failed to create directory.";
        private const string FAT_FAILED_INITIALIZE_FAT = "Failed to initialize the FAT file system.";

        private const string FAT_RP_CONVERSION_ERROR = "Conversion error.";
        private const string FAT_RP_INTERNAL_ERROR = "RP6000 bin/header problem.";
        private const string FAT_RP_VALIDATION_LINEHEIGHT = "Incorrect fontsize for selected tapesize.";
        private const string FAT_CORRUPT_FILESYSTEM = "Error, corrupt filesystem.";
        private const string FAT_INSTANCE_NO_NAME = "The instance must have a name.";
        private const string BC_0_CHAR = "Error Barcode contains 0 characters.";

        private const string FAT_BIN_ERROR_READING = "Error reading FAT binary data.";
        private const string FAT_BIN_ERROR_WRITING = "Error writing FAT binary data.";
        private const string XML_TO_FAT_INSTANCE_INTERNAL_ERROR = "Instance XML to FAT internal error";
        private const string FAT_TO_XML_INSTANCE_INTERNAL_ERROR = "Instance FAT to XML internal error";
        private const string FAT_INSTANCE_ERROR_READING = "Error reading FAT instance.";
        private const string FAT_INSTANCE_ERROR_WRITING = "Error writing FAT instance.";

        private const string FAT_SYMBOL_CHARACTER_NOT_FOUND = "Symbol character not found.";
        private const string FAT_INSTANCE_NAME_EXISTS = "The instance name is already used: %s";
        private const string XML_TO_FAT_SYMBOL_INTERNAL_ERROR = "Symbol XML to FAT internal error";
        private const string FAT_TO_XML_SYMBOL_INTERNAL_ERROR = "Symbol FAT to XML internal error";
        private const string FAT_SYMBOL_ERROR_READING = "Error reading FAT symbol.";
        private const string FAT_SYMBOL_ERROR_WRITING = "Error writing FAT symbol.";
        private const string FAT_SYMBOL_GROUPNAME_EXISTS = "The symbol font contains two or more of the same symbol groups: %s";

        private const string XML_TO_FAT_TEMPLATE_INTERNAL_ERROR = "Template XML to FAT internal error"; 
        private const string FAT_TEMPLATE_NAME_NOT_FOUND = "Error finding template name.";
        private const string FAT_TEMPLATE_NAME_ALREADY_EXISTS = "Error template name already exists.";
        private const string FAT_TEMPLATE_SIZE_TOO_LATGE = "The images in the template are too large.";
        private const string FAT_TEMPLATE_ERROR_READING = "Error reading FAT Template.";
        private const string FAT_TEMPLATE_ERROR_WRITING = "Error writing FAT Template.";

        private const string XML_TO_FAT_LIBRARY_INTERNAL_ERROR = "Library XML to FAT internal error";
        private const string FAT_TO_XML_LIBRARY_INTERNAL_ERROR = "Library FAT to XML internal error";
        private const string FAT_LIBRARY_ERROR_READING = "Error reading FAT Library.";
        private const string FAT_LIBRARY_ERROR_WRITING = "Error writing FAT Library.";

        /// <summary>
        /// Maps to the disk-full resource, not to the writing-error one.
        /// </summary>
        private const string NOT_ENOUGH_ROOM = "Not enough room on the filesystem to write.";
        private const string FAT_TEXT_TOO_LONG = "The library text is too long.";
        private const string FAT_LIBRARY_SAME_TEXT = "The library contains 2 or more texts that are identical.";

        private const string XML_INSTANCE_INTERNAL_ERROR = "XML instance internal error";
        private const string XML_SYMBOL_INTERNAL_ERROR = "XML symbol internal error";
        private const string XML_TEMPLATE_INTERNAL_ERROR = "XML template internal error";
        private const string XML_LIBRARY_INTERNAL_ERROR = "XML library internal error";

        private const string XML_INVALID_BITMAP = "Invalid bitmap";
        private const string XML_MAX_2_GRAPH = "Limit of 2 graphs exceeded.";
        private const string XML_WRONG_MODE_LENGTH = "The XML file has a wrong mode length.";
        private const string XML_WRONG_NBR_SUBSECTIONS = "The XML file has a content with a wrong number of subsections.";
        private const string XML_TO_MUCH_LINES = "The XML subsection contains to much lines.";
        private const string XML_TO_MUCH_BC = "The XML subsection can only contain 1 barcode.";
        private const string XML_BC_WRONG_CHAR = "The barcode contains invalid characters.";
        private const string XML_BC_TOO_LONG = "The length of the barcode is incorrect.";
        private const string XML_WRONG_MODULE_MULTIPLIER = "The value of the module multiplier is incorrect.";
        /// <summary>
        /// Maps to its own label-too-large resource; the other XML content checks in this block map
        /// to the conversion group.
        /// </summary>
        private const string XML_INSTANCE_TOO_LARGE = "The label is too large.";
        private const string XML_SAME_CHARACTER_CODE = "The symbol fonts has two or more symbols with the same character code";
        private const string XML_SYMBOL_CHARACTER_CODE_OUT_OF_BOUNDS = "The symbol character code is too large";
        private const string XML_TEMPLATE_WRONG_PARAMETER = "The template parameters can only contain positive values.";
        private const string XML_TEMPLATE_TOO_LARGE_PARAMETER = "The template parameters are too large.";
        private const string INCORRECT_INSTANCE = "The label is wrongly formatted.";

        private const string XML_SCHEMA_NOT_FOUND = "The XML Validation schema is not found.";

        private const string XML_SYMBOL_TOO_LONG = "The symbol is too long.";
        
        private const string GET_MODULE_FILE_NAME = "GetModuleFileName failed";
        /// <summary>
        /// Only the start of a message is compared, so a COM message that begins with this text and
        /// goes on with more detail still maps to the communication group.
        /// </summary>
        private const string RHINO_DEVICE_ERROR = "Rhino device returned error code";
        private const string WAIT_FOR_SINGLE_OBJECT_FAILED = "WaitForSingleObject failed";
        private const string SET_EVENT_FAILED = "SetEvent failed";
        private const string CREATE_EVENT_FAILED = "CreateEvent failed";
        private const string CREATE_MUTEX_FAILED = "CreateMutex failed";
        private const string CREATE_THREAD_FAILED = "CreateThread failed";
        private const string FAILED_TO_OPEN_COM_PORT = "Failed to open com port";
        private const string FAILED_TO_SET_BAUDRATE = "Failed to set baudrate for com port";
        private const string FAILED_TO_LOCK_DEVICE = "Failed to lock device.";

        /// <summary>
        /// Messages for calls made in the wrong order are grouped under the device-manager
        /// resource.
        /// </summary>
        private const string UPLOAD_BEFORE_OPEN_AND_DOWNLOAD = "Call Open and Download before Upload.";
        private const string OPEN_BEFORE_DOWNLOAD = "Call Open before Download.";
        private const string NO_IMAGE_AVAILABLE = "No valid download image available. Call download before upload.";
        private const string CHEKSUM_FAILURE_WHILE_VALIDATING = "Checksum failure while validating.";
        private const string DEVICEINFO_BEFORE_OPEN = "Call GetDeviceInfo before opening the device or after closing the device.";
        private const string OPEN_BEFORE_SETLCD = "Call Open before SetLCDMessage.";
        private const string ADJUSTED_TEMPLATE_MUST_HAVE_SAME_NAME = "The adjusted template must have the same name.";

        private const string COMMUNICATION_FAILURE = "Communication failure.";
        private const string COMMUNICATION_TIMEOUT = "Communication timeout.";
        private const string BUFFER_TOO_LARGE_FOR_READING_FLASH = "Buffer too large for reading flash.";
        private const string BUFFER_TOO_LARGE_FOR_WRITING_FLASH = "Buffer too large for writing flash.";
        private const string READBLOCKING_TIMEOUT = "Readblocking timeout. Something went really wrong in the communication.";
        private const string OPEN_BEFORE_USING = "Open the device before using.";
        private const string TO_MANY_LCD_CHARACTERS = "The LCD message contains to much characters.";

        #endregion

        /// <summary>
        /// One translation group: a single application message and the list of COM message prefixes
        /// that select it.
        /// </summary>
        private class TranslationInfo
        {
            private readonly string _appString;
            public string AppString { get { return _appString; } }

            /// <summary>
            /// Stored as passed in; the table creates a new list for each group.
            /// </summary>
            private readonly List<string> _comLibraryStrings;
            public List<string> ComLibraryStrings { get { return _comLibraryStrings; } }

            public TranslationInfo(string appString, List<string> comLibraryStrings)
            {
                _appString = appString;
                _comLibraryStrings = comLibraryStrings;
            }
        }

        // general:
        public RhinoComLibraryException(string message)
            : base(message)
        {
        }

        // when re-throwing:
        public RhinoComLibraryException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Keeps the COMException as the inner exception so its HRESULT and stack trace remain
        /// available, while Message becomes the translated text.
        /// </summary>
        public static RhinoComLibraryException CreateFromComException(COMException e)
        {
            // e.Message is the COM error text; e.ErrorCode is its HRESULT, passed on so it can
            // appear in the translated message.
            string message = TranslateComLibraryError(e.Message, e.ErrorCode);
            return new RhinoComLibraryException(message, e);
        }

        /// <summary>
        /// Returns the application message of the first group, in table order, that contains a
        /// string the message starts with, formatted with errorCode as its argument. If nothing
        /// matches, the unknown-error resource is formatted with the code instead. Example:
        /// "Communication timeout." matches the first group and yields the communication-error
        /// resource.
        /// </summary>
        public static string TranslateComLibraryError(string message, int errorCode)
        {
            foreach (TranslationInfo translationInfo in TranslationInfos)
            {
                foreach (string str in translationInfo.ComLibraryStrings)
                {
                    // IndexOf returning 0 means the message begins with str, and any text after
                    // the prefix is ignored. An empty message never matches and falls through to
                    // the unknown-error result; a null message throws NullReferenceException here.
                    if (message.IndexOf(str) == 0)
                    {
                        // Groups are tried in the order they were added, so when a message matches
                        // entries in more than one group, the earlier group decides. For example,
                        // ADJUSTED_TEMPLATE_MUST_HAVE_SAME_NAME appears in both the communication
                        // and device-manager groups and resolves to communication.
                        return string.Format(translationInfo.AppString, errorCode);
                    }
                }
            }

            // Fallback for any message not in the table. The COM text is not included, but the
            // exception built by CreateFromComException still carries it in its inner exception.
            return string.Format(Resource.ComLibraryOriginalError_UnknownError, errorCode);
        }

        /// <summary>
        /// Built on first access and kept in _translationInfos; later calls return the same list.
        /// The order of the Add calls matters because lookup stops at the first match.
        /// </summary>
        private static List<TranslationInfo> TranslationInfos
        {
            get
            {
                if (_translationInfos != null)
                    return _translationInfos;

                _translationInfos = new List<TranslationInfo>();
                
                // Communication group: transport failures and timeouts, device lock and device
                // error codes, flash buffer limits, and checksum failures while validating.
                _translationInfos.Add(
                    new TranslationInfo(Resource.ComLibraryOriginalError_CommunicationError,
                                        new List<string>(new string[]
                                        {
                                            COMMUNICATION_FAILURE,
                                            COMMUNICATION_TIMEOUT,
                                            READBLOCKING_TIMEOUT,
                                            RHINO_DEVICE_ERROR,
                                            FAILED_TO_LOCK_DEVICE,
                                            BUFFER_TOO_LARGE_FOR_READING_FLASH,
                                            BUFFER_TOO_LARGE_FOR_WRITING_FLASH,
                                            ADJUSTED_TEMPLATE_MUST_HAVE_SAME_NAME,
                                            CHEKSUM_FAILURE_WHILE_VALIDATING,
                                        })));
                // Reading group: files that cannot be found or opened, corrupt files or file
                // system, and errors reading stored data or converting it back to XML.
                _translationInfos.Add(
                   new TranslationInfo(Resource.ComLibraryOriginalError_ReadingError, 
                                    new List<string>(new string[] 
                                    {
                                         FAT_FILE_NOT_FOUND,
                                         FAT_FAILED_OPEN_FILE,
                                         FAT_CORRUPT_FILE,
                                         FAT_CORRUPT_FILESYSTEM,
                                         FAT_FAILED_INITIALIZE_FAT,
                                         FAT_BIN_ERROR_READING,

                                         FAT_TO_XML_INSTANCE_INTERNAL_ERROR,
                                         FAT_TO_XML_LIBRARY_INTERNAL_ERROR,
                                         FAT_TO_XML_SYMBOL_INTERNAL_ERROR,
                                         FAT_INSTANCE_ERROR_READING,
                                         FAT_SYMBOL_ERROR_READING,
                                         FAT_TEMPLATE_ERROR_READING,
                                         FAT_LIBRARY_ERROR_READING
                                    })));
                // Writing group: failed deletions and errors writing binary data, instances,
                // symbols, templates and libraries.
                _translationInfos.Add(
                  new TranslationInfo(Resource.ComLibraryOriginalError_WritingError,
                                      new List<string>(new string[]
                                        {
                                            FAT_FAILED_DELETE_FILE,
                                            FAT_FAILED_DELETE_DIRECTORY,
                                            FAT_BIN_ERROR_WRITING,

                                            FAT_INSTANCE_ERROR_WRITING,
                                            FAT_SYMBOL_ERROR_WRITING,
                                            FAT_TEMPLATE_ERROR_WRITING,
                                            FAT_LIBRARY_ERROR_WRITING,
                                        })));
                // File-creation group: failed creation of a file or directory. Failed deletions
                // belong to the writing group instead.
                _translationInfos.Add(
                   new TranslationInfo(Resource.ComLibraryOriginalError_FileCreationError,
                                        new List<string>(new string[]
                                        {
                                            FAT_FAILED_CREATE_FILE,
                                            FAT_FAILED_CREATE_DIRECTORY,

                                        })));
                // Conversion group: content the library rejects while converting. This covers
                // names or texts that are too long, barcode content problems, a line height that
                // does not suit the tape, too many graphs or lines, bad template parameters, and
                // duplicated codes, texts or group names.
                _translationInfos.Add(
                   new TranslationInfo(Resource.ComLibraryOriginalError_ConversionError,
                                        new List<string>(new string[]
                                        {
                                            FAT_NAME_TOO_LONG,
                                            FAT_RP_CONVERSION_ERROR,
                                            FAT_RP_VALIDATION_LINEHEIGHT,
                                            XML_INVALID_BITMAP,
                                            XML_MAX_2_GRAPH,
                                            XML_WRONG_MODE_LENGTH,
                                            XML_WRONG_NBR_SUBSECTIONS,
                                            XML_TO_MUCH_LINES,
                                            XML_TO_MUCH_BC,
                                            XML_BC_WRONG_CHAR,
                                            XML_BC_TOO_LONG,
                                            XML_WRONG_MODULE_MULTIPLIER,
                                            XML_SAME_CHARACTER_CODE,
                                            XML_SYMBOL_CHARACTER_CODE_OUT_OF_BOUNDS,
                                            XML_TEMPLATE_WRONG_PARAMETER,
                                            INCORRECT_INSTANCE,
                                            FAT_TEXT_TOO_LONG,
                                            FAT_SYMBOL_GROUPNAME_EXISTS,
                                            FAT_INSTANCE_NO_NAME, 
                                            BC_0_CHAR,
                                            FAT_TEMPLATE_SIZE_TOO_LATGE,
                                            FAT_LIBRARY_SAME_TEXT,
                                            XML_TEMPLATE_TOO_LARGE_PARAMETER,
                                            XML_SYMBOL_TOO_LONG
                                        })));
                // Corrupted-system-file group: internal errors while converting XML into the
                // stored form, XML internal errors, and a missing validation schema.
                _translationInfos.Add(
                        new TranslationInfo(Resource.ComLibraryOriginalError_SystemFileCorruptedError,
                                        new List<string>(new string[]
                                        {
                                            FAT_RP_INTERNAL_ERROR,
                                            XML_TO_FAT_INSTANCE_INTERNAL_ERROR,
                                            XML_TO_FAT_LIBRARY_INTERNAL_ERROR,
                                            XML_TO_FAT_SYMBOL_INTERNAL_ERROR,
                                            XML_TO_FAT_TEMPLATE_INTERNAL_ERROR,
                                            XML_INSTANCE_INTERNAL_ERROR,
                                            XML_TEMPLATE_INTERNAL_ERROR,
                                            XML_SYMBOL_INTERNAL_ERROR,
                                            XML_LIBRARY_INTERNAL_ERROR,
                                            XML_SCHEMA_NOT_FOUND,
                                        })));
                // Internal-system group: failed operating-system calls for events, threads,
                // mutexes and module file names, and failures opening or configuring the serial
                // port.
                _translationInfos.Add(
                      new TranslationInfo(Resource.ComLibraryOriginalError_InternalSystemError,
                                      new List<string>(new string[]
                                        {
                                            GET_MODULE_FILE_NAME,
                                            CREATE_EVENT_FAILED,
                                            WAIT_FOR_SINGLE_OBJECT_FAILED,
                                            SET_EVENT_FAILED,
                                            CREATE_MUTEX_FAILED,
                                            CREATE_THREAD_FAILED,
                                            FAILED_TO_OPEN_COM_PORT,
                                            FAILED_TO_SET_BAUDRATE
                                        })));
                // Device-manager group: index and name lookup problems, calls made in the wrong
                // order (such as Upload before Open and Download, or SetLCDMessage before Open),
                // and an LCD message with too many characters.
                _translationInfos.Add(
                     new TranslationInfo(Resource.ComLibraryOriginalError_InternalDeviceManagerError,
                                      new List<string>(new string[]
                                        {
                                            INDEX_OUT_OF_BOUNDS,
                                            FAT_SYMBOL_CHARACTER_NOT_FOUND,
                                            FAT_INSTANCE_NAME_EXISTS,
                                            FAT_TEMPLATE_NAME_NOT_FOUND,
                                            FAT_TEMPLATE_NAME_ALREADY_EXISTS,

                                            UPLOAD_BEFORE_OPEN_AND_DOWNLOAD,
                                            OPEN_BEFORE_DOWNLOAD,
                                            NO_IMAGE_AVAILABLE,
                                            DEVICEINFO_BEFORE_OPEN,
                                            OPEN_BEFORE_SETLCD,
                                            ADJUSTED_TEMPLATE_MUST_HAVE_SAME_NAME,
                                            OPEN_BEFORE_USING,
                                            TO_MANY_LCD_CHARACTERS,
                                        })));

                // Disk-full group with a single entry, so only the not-enough-room message
                // produces the disk-full resource text.
                _translationInfos.Add(
                    new TranslationInfo(Resource.ComLibraryOriginalError_DiskFullError,
                                      new List<string>(new string[]
                                        {
                                            NOT_ENOUGH_ROOM,
										})));

                // Label-too-large group, holding only the label-too-large message.
                _translationInfos.Add(
                    new TranslationInfo(Resource.ComLibraryOriginalError_LabelFileIsToLargeError,
                                      new List<string>(new string[]
                                        {
                                            XML_INSTANCE_TOO_LARGE,
										})));

                // The filled list stays in the static field and is returned by every later call.
                return _translationInfos;
            }
        }

        /// <summary>
        /// Null means the translation table has not been built yet.
        /// </summary>
        private static List<TranslationInfo> _translationInfos = null;
    }
}
