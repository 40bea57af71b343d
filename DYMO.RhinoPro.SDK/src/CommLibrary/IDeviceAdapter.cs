/*
 * Declares operations on one opened device: moving data in both directions, listing its label and
 * template files, reporting device info and whether user symbols or a library are present, and
 * creating, deleting, fetching or reordering labels, templates, symbols and the library.
 */
using System;
using System.Collections.Generic;


namespace DYMO.RhinoPro.SDK.CommLibrary
{
    /// <summary>
    /// Inherits IDisposable, so an adapter should be disposed once the caller is done with it.
    /// </summary>
    public interface IDeviceAdapter : IDisposable
    {
        void Download();

        bool UploadCancelled { get; set; }
		
        void Upload();

        IEnumerable<LabelFileInfo> LabelFiles { get; }

        IEnumerable<string> TemplateFiles { get; }
        
        bool HasUserSymbols { get; }

        bool HasMyLibrary { get; }

        DeviceInfo DeviceInfo { get; }

        string EditLabelTemplate { get; }


        void CreateMyLibrary(string libraryPath);

        void DeleteMyLibrary();   

		void CreateUserSymbols(string symbolsPath);

        void DeleteUserSymbols();
		
        void DeleteAllLabels();

        void DeleteAllTemplates();

        void CreateLabel(string labelName, string labelPath, string tamplatePath);



        void DeleteLabel(string labelName);
		
        void DeleteTemplate(string templateName);
		
        void GetLabelData(string labelName, string labelPath);
		
        void GetTemplateData(string templateName, string templatePath);

        void GetUserSymbols(string symbolsPath);

        void GetMyLibrary(string libraryPath);
		
        void SwapLabels(int index1, int index2);
    }
}
