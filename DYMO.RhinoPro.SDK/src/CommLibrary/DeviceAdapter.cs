/*
 * Wraps a COM device from RhinoComLibrary behind IDeviceAdapter, opening it in the constructor and
 * closing it in Dispose. Upload pulls the device contents and caches a template enumerator and a
 * label enumerator; the label and template members read and change the device through those cached
 * enumerators, so Upload has to run before them. Symbols and libraries are instead fetched fresh
 * from the device on each call, and only the entry at index 0 is used. COM failures become
 * RhinoComLibraryException, some with a localized message that embeds the translated native error.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RhinoComLibrary;

namespace DYMO.RhinoPro.SDK.CommLibrary
{
    internal class DeviceAdapter : IDeviceAdapter, IDisposable
    {
        /// <summary>
        /// Set only after Open succeeds and cleared in Dispose; every member works through it.
        /// </summary>
        private IDevice                     _device;
        /// <summary>
        /// Assigned by Upload and null until an Upload finishes without being cancelled; the
        /// template members index into it.
        /// </summary>
        private ITemplateEnumerator _templateEnumerator;
        /// <summary>
        /// Assigned by Upload alongside the template enumerator; the label members list, create and
        /// delete through it.
        /// </summary>
        private IInstanceEnumerator       _labelEnumerator;
        /// <summary>
        /// Kept so Dispose can unsubscribe the same delegate the constructor attached.
        /// </summary>
        private _IDeviceEvents_ProgressEventHandler _progressHandler;

        /// <summary>
        /// Cleared at the start of Upload and read after the device transfer returns; if code sets
        /// UploadCancelled while the transfer runs, the enumerators are not refreshed.
        /// </summary>
        private bool _uploadCancelled;

        /// <summary>
        /// This constructor will open the device
        /// </summary>
        /// <param name="device">A reference to the device interface being wraped</param>
        /// <param name="progressHandler">An event handler to recieve progress events</param>
        public DeviceAdapter
        (
            IDevice                             device,
            _IDeviceEvents_ProgressEventHandler progressHandler
        )
        {
            try
            {
                // Opening comes before any field is assigned, so a failed Open leaves the adapter
                // without a device; the COM error is rethrown with a localized open-failure
                // message.
                device.Open();
            }
            catch (COMException e)
            {
                string nativeErrorMessage = RhinoComLibraryException.TranslateComLibraryError(e.Message, e.ErrorCode);
                throw new RhinoComLibraryException(
                    String.Format(Resource.ComLibraryError_UnableToOpenDevice,
                    nativeErrorMessage), e);
            }
            _device = device;

            // set the event handler
            if (progressHandler != null)
            {
                (_device as _IDeviceEvents_Event).Progress += progressHandler;
            }

            // Stored even when null; Dispose checks it to decide whether there is a handler to
            // remove.
            _progressHandler   = progressHandler;
        }

        ///<summary>
        ///Close the device
        ///</summary>
        public void Dispose()
        {
            // remove our progress event handler
            if (_progressHandler != null)
            {
                // Detaches before closing, using the stored delegate so exactly the constructor's
                // subscription is removed.
                _IDeviceEvents_Event eventInf = (_IDeviceEvents_Event)_device;
                eventInf.Progress -=
                    _progressHandler;
            }


            // A failed Close is rethrown as RhinoComLibraryException, but the finally block still
            // drops the device and handler references, so the adapter cannot be used again whether
            // or not Close succeeded.
            try
            {
                _device.Close();
            }
            catch (COMException e)
            {
                string nativeErrorMessage = RhinoComLibraryException.TranslateComLibraryError(e.Message, e.ErrorCode);
                throw new RhinoComLibraryException(
                    String.Format(Resource.ComLibraryError_UnableToCloseDevice, 
                    nativeErrorMessage), e);
            }
            finally
            {
                _device           =  null;
                _progressHandler   = null;
            }

        }

        /// <summary>
        /// Download the current data to the device
        /// </summary>
        public void Download()
        {
            try
            {
                // The adapter's Download calls the COM device's Upload, and the adapter's Upload
                // calls the device's Download, so the two layers use mirrored names for these
                // transfers.
                _device.Upload();
            }
            catch (COMException e)
            {
                string nativeErrorMessage = RhinoComLibraryException.TranslateComLibraryError(e.Message, e.ErrorCode);
                throw new RhinoComLibraryException(
                    String.Format(Resource.ComLibraryError_DownloadToDevice, nativeErrorMessage), e);
            }
        }

        /// <summary>
        /// Public so code outside Upload can raise the flag while the transfer is running; Upload
        /// resets it to false on entry.
        /// </summary>
        public bool UploadCancelled
        {
            get
            {
                return _uploadCancelled;
            }
            set
            {
                _uploadCancelled = value;
            }
        }

        // This function will update all the enumerators
        public void Upload()
        {
            // Reset before the transfer so a flag left over from an earlier Upload does not skip
            // this refresh.
            _uploadCancelled = false;
            try
            {
                _device.Download();
            }
            catch (COMException e)
            {
                string nativeErrorMessage = RhinoComLibraryException.TranslateComLibraryError(e.Message, e.ErrorCode);
                throw new RhinoComLibraryException(
                    String.Format(Resource.ComLibraryError_UploadFromDevice, nativeErrorMessage), e);
            }

            try
            {
                // When cancelled, the enumerators keep whatever an earlier Upload cached, or stay
                // null if none has completed.
                if (!_uploadCancelled)
                {
                    // update the enumerators
                    _templateEnumerator = _device.GetTemplates();
                    _labelEnumerator    = _device.GetInstances();
                }
            }
            catch(COMException e)
            {
                throw RhinoComLibraryException.CreateFromComException(e);
            }
        }

        /// <summary>
        /// Get an enumerable list of all label files loaded from the device
        /// </summary>
        public IEnumerable<LabelFileInfo> LabelFiles
        {
            get
            {
                try
                {
                    // The count is read once and the names are copied into a new list, so the
                    // result is a snapshot. Each entry pairs the instance name with the name of
                    // the template that instance uses; an empty enumerator gives an empty list.
                    uint count = _labelEnumerator.Count;
                    List<LabelFileInfo> files = new List<LabelFileInfo>();
                    for (uint idx = 0; idx < count; idx++)
                    {
                        files.Add(
                            new LabelFileInfo(
                                _labelEnumerator.GetInstanceName(idx),
                                 _labelEnumerator.GetInstance(idx).TemplateName
                            ));
                    }
                    return files;
                }
                catch (COMException e)
                {
                    throw RhinoComLibraryException.CreateFromComException(e);
                }
            }
        }

        /// <summary>
        /// Get an enumerable list of all of the template files loaded from the device
        /// </summary>
        public IEnumerable<string> TemplateFiles
        {
            get
            {
                try
                {
                    List<string> files = new List<string>();
                    // Template names are copied into a new list in enumerator order; no enumerator
                    // entries are held by the result.
                    uint count = _templateEnumerator.Count;
                    for (uint idx = 0; idx < count; ++idx)
                    {
                        files.Add(_templateEnumerator.GetTemplateName(idx));
                    }
                    return files;
                }
                catch(COMException e)
                {
                    throw RhinoComLibraryException.CreateFromComException(e);
                }

            }
        }

        
        /// <summary>
        /// Gets whether the device holds user symbols.
        /// </summary>
        public bool HasUserSymbols
        {
            get
            {
                try
                {
                    ISymbolsEnumerator symEnum = _device.GetSymbols();
                    // True as soon as at least one symbols set exists; the count comes from an
                    // enumerator fetched now from the device, not from anything cached by Upload.
                    if (symEnum.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (COMException e)
                {
                    throw RhinoComLibraryException.CreateFromComException(e);
                }
            }
        }

        /// <summary>
        /// Gets a class containing useful information about the device.
        /// </summary>
        public DeviceInfo DeviceInfo
        {
            get
            {
                // Builds a new DeviceInfo on every read from the device's current free disk space,
                // converted to int. Unlike the other properties, no COMException handling wraps
                // this call.
                return new DeviceInfo((int)(_device.GetFreeDiskSpace()));
            }
        }

        /// <summary>
        /// Gets a string containing the name of the current edit label 
        /// or an empty string if there is none.
        /// </summary>
        public string EditLabelTemplate
        {
            get
            {
                try
                {
                    // A null edit instance means no label is being edited and is reported as an
                    // empty string, which DeleteAllTemplates uses to decide whether any template
                    // must be kept.
                    IInstance instance = _device.GetEditInstance();
                    if (instance != null)
                    {
                        return (instance as IInstance).TemplateName;
                    }
                    else
                    {
                        return "";
                    }
                }
                catch (COMException e)
                {
                    throw RhinoComLibraryException.CreateFromComException(e);
                }
            }
        }

        public void CreateUserSymbols(string symbolsPath)
        {
            try
            {
                //  just in case...
                ISymbolsEnumerator symEnum = _device.GetSymbols();
                // If a symbols set already exists, the one at index 0 is overwritten from the file
                // with PutXml; otherwise a new set is created from symbolsPath.
                if (symEnum.Count > 0)
                {
                    ISymbols symbols = symEnum.GetSymbols(0);
                    symbols.PutXml(symbolsPath);
                }
                else
                {
                    symEnum.CreateSymbols(symbolsPath);
                }
            }
            catch (COMException e)
            {
                string nativeErrorMessage = 
                    RhinoComLibraryException.TranslateComLibraryError(e.Message, e.ErrorCode);
                throw new RhinoComLibraryException(
                    String.Format(Resource.ComLibraryError_UnableToCreateUserSymbols, nativeErrorMessage), e);
            }
        }

        public void DeleteUserSymbols()
        {
            try
            {
                ISymbolsEnumerator symEnum = _device.GetSymbols();
                if (symEnum.Count > 0)
                {
                    // Only the set at index 0 is deleted; with no symbols on the device the call
                    // does nothing.
                    symEnum.DeleteSymbols(0);
                }
            }
            catch (COMException e)
            {
                throw RhinoComLibraryException.CreateFromComException(e);
            }
        }

        public bool HasMyLibrary
        {
            get
            {
                try
                {
                    ILibraryEnumerator libEnum = _device.GetLibraries();
                    // Same check as HasUserSymbols, applied to the device's libraries.
                    if (libEnum.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (COMException e)
                {
                    throw RhinoComLibraryException.CreateFromComException(e);
                }
            }
        }

        public void CreateMyLibrary(string libraryPath)
        {
            try
            {
                //  just in case...
                ILibraryEnumerator libEnum = _device.GetLibraries();
                // Mirrors CreateUserSymbols: replaces the content of the library at index 0 if one
                // exists, otherwise creates one from libraryPath.
                if (libEnum.Count > 0)
                {
                    ILibrary library = libEnum.GetLibrary(0);
                    library.PutXml(libraryPath);
                }
                else
                {
                    libEnum.CreateLibrary(libraryPath);
                }
            }
            catch (COMException e)
            {
                string nativeErrorMessage = RhinoComLibraryException.TranslateComLibraryError(e.Message, e.ErrorCode);
                throw new RhinoComLibraryException(
                    String.Format(Resource.ComLibraryError_UnableToCreateMyLibrary, nativeErrorMessage), e);
            }
        }

        public void DeleteMyLibrary()
        {
            try
            {
                ILibraryEnumerator libEnum = _device.GetLibraries();
                if (libEnum.Count > 0)
                {
                    // Removes only the first library, and an empty list is left as it is. Unlike
                    // DeleteUserSymbols, failures here carry a localized delete-library message.
                    libEnum.DeleteLibrary(0);
                }

            }
            catch (COMException e)
            {
                string nativeErrorMessage = RhinoComLibraryException.TranslateComLibraryError(e.Message, e.ErrorCode);
                throw new RhinoComLibraryException(
                    String.Format(Resource.ComLibraryError_UnableToDeleteMyLibrary, nativeErrorMessage), e);
            }
        }

        public void DeleteAllLabels()
        {
            try
            {
                // Works on the enumerator cached by the last Upload, so Upload must have run
                // first.
                _labelEnumerator.DeleteAll();
            }
            catch (COMException e)
            {
                string nativeErrorMessage = RhinoComLibraryException.TranslateComLibraryError(e.Message, e.ErrorCode);
                throw new RhinoComLibraryException(
                    String.Format(Resource.ComLibraryError_UnableToDeleteLabels, nativeErrorMessage), e);
            }
        }

        public void DeleteAllTemplates()
        {
            try
            {
                // the code below will delete all templates
                // that are not in use by the edit label
                string edtName = EditLabelTemplate;
                // With no edit label every template goes in one DeleteAll call; otherwise each
                // template is checked by name so the one used by the edit label survives.
                if (edtName == "")
                {
                    _templateEnumerator.DeleteAll();
                }
                else
                {
                    // Walks from the last index down, so if deleting an entry moves later ones to
                    // lower indexes, those have already been checked. For templates A, E, B with E
                    // in use: index 2 deletes B, index 1 keeps E, index 0 deletes A. Every
                    // template with the edit label's name is kept.
                    for (int i = (int)(_templateEnumerator.Count) - 1; i >= 0; --i)
                    {
                        if (_templateEnumerator.GetTemplateName((uint)i) != edtName)
                        {
                            _templateEnumerator.DeleteTemplate((uint)i);
                        }
                    }
                }
            }
            catch (COMException e)
            {
                string nativeErrorMessage = RhinoComLibraryException.TranslateComLibraryError(e.Message, e.ErrorCode);
                throw new RhinoComLibraryException(
                    String.Format(Resource.ComLibraryError_UnableToDeleteTemplates, nativeErrorMessage), e);
            }
        }

        /// <summary>
        /// Adds the template first and then the label instance, and an empty path skips that step.
        /// If the instance cannot be added after a template was, the template whose name equals
        /// labelName is deleted, with any failure of that ignored, before the error is reported.
        /// </summary>
        public void CreateLabel(string labelName, string labelPath, string templatePath)
        {
            // add the template
            if (templatePath != "")
            {
                try
                {
                    _templateEnumerator.CreateTemplate(templatePath);
                }
                catch (COMException e)
                {
                    // When the device reports no remaining file slots, the message names the file
                    // limit instead of the translated native error.
                    if(_device.GetRemainingFileCount() == 0)
                    {
                        throw new RhinoComLibraryException(
                            String.Format(Resource.ComLibraryError_UnableToCreateTemplate, labelName, Resource.ComLibraryError_FileLimitIsReached), e);
                    }
                    else
                    {
                        string nativeErrorMessage = RhinoComLibraryException.TranslateComLibraryError(e.Message, e.ErrorCode);
                        throw new RhinoComLibraryException(
                            String.Format(Resource.ComLibraryError_UnableToCreateTemplate, labelName, nativeErrorMessage), e);
                    }
                }
            }

            // now add the label
            if (labelPath != "")
            {
                try
                {
                    _labelEnumerator.CreateInstance(labelPath);
                }
                catch (COMException e)
                {
                    // delete the template 
                    if (templatePath != "")
                    {
                        try
                        {
                            DeleteTemplate(labelName);
                        }
                        catch (Exception)
                        {
                            // just ignore it, we are merely trying to remove 
                            // a partial template if it exists....
                        }
                    }

                    // Same file-limit check as for the template, made after the cleanup attempt so
                    // the message reflects the device's count at that point.
                    if(_device.GetRemainingFileCount() == 0)
                    {
                        throw new RhinoComLibraryException(
                            String.Format(Resource.ComLibraryError_UnableToCreateLabel, labelName, Resource.ComLibraryError_FileLimitIsReached), e);
                    }
                    else
                    {
                        string nativeErrorMessage = RhinoComLibraryException.TranslateComLibraryError(e.Message, e.ErrorCode);
                        throw new RhinoComLibraryException(
                            String.Format(Resource.ComLibraryError_UnableToCreateLabel, labelName, nativeErrorMessage), e);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first instance whose name matches exactly, or null when none does;
        /// GetLabelData relies on the null to do nothing.
        /// </summary>
        private IInstance GetLabel(string labelName)
        {
            try
            {
                uint count = _labelEnumerator.Count;
                for (uint idx = 0; idx < count; idx++)
                {
                    if (_labelEnumerator.GetInstanceName(idx) == labelName)
                    {
                        return _labelEnumerator.GetInstance(idx);
                    }
                }
                return null;
            }
            catch (COMException e)
            {
                throw RhinoComLibraryException.CreateFromComException(e);
            }
        }

        /// <summary>
        /// Same first-match lookup over the cached templates, returning null when no name matches.
        /// </summary>
        private ITemplate GetTemplate(string templateName)
        {
            try
            {
                uint count = _templateEnumerator.Count;
                for (uint idx = 0; idx < count; idx++)
                {
                    if (_templateEnumerator.GetTemplateName(idx) == templateName)
                    {
                        return _templateEnumerator.GetTemplate(idx);
                    }
                }
                return null;
            }
            catch (COMException e)
            {
                throw RhinoComLibraryException.CreateFromComException(e);
            }
        }

        public void DeleteLabel(string labelName)
        {
            try
            {
                uint count = _labelEnumerator.Count;
                // Deletes only the first match and then stops, so the loop never reads an index
                // shifted by its own deletion. A name that is not found leaves the device
                // unchanged and raises no error.
                for (uint idx = 0; idx < count; idx++)
                {
                    if (_labelEnumerator.GetInstanceName(idx) == labelName)
                    {
                        _labelEnumerator.DeleteInstance(idx);
                        break;
                    }
                }
            }
            catch (COMException e)
            {
                string nativeErrorMessage = RhinoComLibraryException.TranslateComLibraryError(e.Message, e.ErrorCode);
                throw new RhinoComLibraryException(
                    String.Format(Resource.ComLibraryError_UnableToDeleteLabel, labelName, nativeErrorMessage), e);
            }
        }

        public void DeleteTemplate(string templateName)
        {
            try
            {
                uint count = _templateEnumerator.Count;
                // Same first-match deletion as DeleteLabel; CreateLabel also calls this to remove
                // a template after the label instance could not be added.
                for (uint idx = 0; idx < count; idx++)
                {
                    if (_templateEnumerator.GetTemplateName(idx) == templateName)
                    {
                        _templateEnumerator.DeleteTemplate(idx);
                        break;
                    }
                }
            }
            catch (COMException e)
            {
                string nativeErrorMessage = RhinoComLibraryException.TranslateComLibraryError(e.Message, e.ErrorCode);
                throw new RhinoComLibraryException(
                    String.Format(Resource.ComLibraryError_UnableToDeleteTemplate, templateName, nativeErrorMessage), e);
            }
        }

        public void GetLabelData(string labelName, string labelPath)
        {
            try
            {
                IInstance label = GetLabel(labelName);
                // A missing label or an empty path makes this a no-op, so callers get no error for
                // an unknown name.
                if (label != null)
                {
                    if (labelPath != "")
                    {
                        label.GetXml(labelPath);
                    }
                }
            }
            catch (COMException e)
            {
                throw RhinoComLibraryException.CreateFromComException(e);
            }
        }

        public void GetTemplateData(string templateName, string templatePath)
        {
            try
            {
                ITemplate template = GetTemplate(templateName);
                // Same rules as GetLabelData: an unknown template name or an empty path writes
                // nothing.
                if (template != null)
                {
                    if (templatePath != "")
                    {
                        template.GetXml(templatePath);
                    }
                }
            }
            catch (COMException e)
            {
                throw RhinoComLibraryException.CreateFromComException(e);
            }
        }

        public void GetUserSymbols(string symbolsPath)
        {
            try
            {
                ISymbolsEnumerator symEnum = _device.GetSymbols();
                // Writes the first symbols set to symbolsPath; with no symbols on the device no
                // file is written.
                if (symEnum.Count > 0)
                {
                    ISymbols symbols = (ISymbols)symEnum.GetSymbols(0);
                    symbols.GetXml(symbolsPath);
                }
            }
            catch (COMException e)
            {
                throw RhinoComLibraryException.CreateFromComException(e);
            }
        }

        public void GetMyLibrary(string libraryPath)
        {
            try
            {
                ILibraryEnumerator libEnum = _device.GetLibraries();
                // Writes the library at index 0, if there is one, to libraryPath; otherwise
                // nothing is written.
                if (libEnum.Count > 0)
                {
                    ILibrary library = (ILibrary)libEnum.GetLibrary(0);
                    library.GetXml(libraryPath);
                }
            }
            catch (COMException e)
            {
                throw RhinoComLibraryException.CreateFromComException(e);
            }
        }

        public void SwapLabels(int fromIndex, int toIndex)
        {
            try
            {
                // Both indexes are cast to uint, so they must be non-negative positions in the
                // label enumerator cached by Upload.
                _labelEnumerator.SwapInstances((uint)fromIndex, (uint)toIndex);
            }
            catch (COMException e)
            {
                throw RhinoComLibraryException.CreateFromComException(e);
            }
        }
    }

}
