/*
 * Supplies addresses for the home, buy-labels, technical-support and update pages, chosen from the
 * current culture's LCID. The public getters return hard-coded addresses picked by a chain of LCID
 * tests in which the first match wins. A separate path reads and writes an XML property list,
 * urls.xml, in the application's startup folder. CreateURLsfile saves one entry for the current
 * LCID holding what the getters return right now. LoadDictionary reads such a file back, finds the
 * entry for the current LCID and copies its three addresses into static fields. The file holds a
 * RhinoLinks array of entries, each with an LCID and a URLs dictionary of three keys.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DYMO.Common;

namespace DYMO.RhinoPro
{
    public class DymoLinks
    {
        /// <summary>
        /// The whole parsed file from the last LoadDictionary call, or null if the read returned
        /// null.
        /// </summary>
        static TDictionary _dict = null;                    //holds file content
        /// <summary>
        /// Filled by LoadDictionary from the matching file entry; they stay empty strings when the
        /// file, the entry or a key is absent.
        /// </summary>
        static string _homePage = "";
        static string _buyLabelPage = "";
        static string _technicalSupportPage = "";

        const string urls_filename = "urls.xml";

        /// <summary>
        /// These keys are shared by the writer (SaveToDictLCID) and the readers (LoadDictionary and
        /// FindDictForLCID), so changing one on either side stops files written by the other from
        /// being read.
        /// </summary>
        const string HomePageUrlKey = "HomePageUrl";
        const string BuyLabelsPageUrlKey = "BuyLabelsPageUrl";
        const string TechSupportPageUrlKey = "TechSupportPageUrl";
        const string LCIDKey = "LCID";
        const string urlsKey = "URLs";
        const string RhinoLinksKey = "RhinoLinks";
        
        public static string HomePage
        {
            get
            {
                // Exact LCIDs are tested before the masked tests because some of them share a low
                // byte with a later test. For example, 2057 & 255 is 9, so without its own check
                // 2057 would take the generic branch for low byte 9.
                int lcid = Application.CurrentCulture.LCID;
                if (lcid == 1033)
                {
                    return "http://www.printer-home.example";
                }
                if (lcid == 2057)
                {
                    return "http://global.vendor.example/enGB/Home/default.html";
                }
                if (lcid == 4105)
                {
                    return "http://global.vendor.example/enCA/Home/default.html";
                }
                if (lcid == 3081)
                {
                    return "http://global.vendor.example/enAU/Home/default.html";
                }
                if (lcid == 5129)
                {
                    return "http://global.vendor.example/enNZ/Home/default.html";
                }
                // Masking with 255 keeps the low byte, so this catches every LCID with low byte 9
                // that no exact test above matched.
                if ((lcid & 255) == 9)
                {
                    return "http://global.vendor.example/ieIE/Home/default.html";
                }
                if ((lcid & 255) == 7)
                {
                    return "http://global.vendor.example/deDE/Home/default.html";
                }
                if ((lcid & 255) == 19)
                {
                    return "http://global.vendor.example/nlBE/Home/default.html";
                }
                // This group is matched exactly, not masked. 3084, 2060 and 5132 share its low
                // byte of 12 but go to other pages through their own exact tests.
                if (lcid == 12 || lcid == 1036 || lcid == 6156)
                {
                    return "http://global.vendor.example/frFR/Home/default.html";
                }
                if (lcid == 2060 || lcid == 5132)
                {
                    return "http://global.vendor.example/frBE/Home/default.html";
                }
                if (lcid == 3084)
                {
                    return "http://global.vendor.example/enCA/Home/default.html";
                }
                if (lcid == 4108)
                {
                    return "http://global.vendor.example/frCH/Home/default.html";
                }
                if ((lcid & 255) == 10)
                {
                    return "http://global.vendor.example/esES/Home/default.html";
                }

                // Any LCID that no test above matches falls back to the same page as 1033.
                return "http://www.printer-home.example";
            }
        }

        public static string BuyLabelsPage
        {
            get
            {
                // Only LCID 1033 has a buy-labels page; every other culture gets an empty string.
                if (Application.CurrentCulture.LCID == 1033)
                {
                    return "http://www.printer-home.example/buylabels";
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        public static string CheckForUpdatesPage
        {
            get
            {
                // Empty for every culture.
                return String.Empty;
            }
        }

        public static string TechnicalSupportPage
        {
            get
            {
                // Follows the same order of tests and the same LCID set as HomePage, but returns
                // support pages; the fallback is the 1033 page.
                int lcid = Application.CurrentCulture.LCID;
                if (lcid == 1033)
                {
                    return "http://global.vendor.example/enUS/RNW/RNW.html";
                }
                if (lcid == 2057)
                {
                    return "http://global.vendor.example/enGB/Support/default.html";
                }
                if (lcid == 4105)
                {
                    return "https://global.vendor.example/enCA/RNW/RNW.html";
                }
                if (lcid == 3081)
                {
                    return "https://global.vendor.example/enAU/RNW/RNW.html";
                }
                if (lcid == 5129)
                {
                    return "https://global.vendor.example/enNZ/RNW/RNW.html";
                }
                if ((lcid & 255) == 9)
                {
                    return "https://global.vendor.example/ieIE/RNW/RNW.html";
                }
                if ((lcid & 255) == 7)
                {
                    return "https://global.vendor.example/deDE/RNW/RNW.html";
                }
                if ((lcid & 255) == 19)
                {
                    return "https://global.vendor.example/nlBE/RNW/RNW.html";
                }
                if (lcid == 12 || lcid == 1036 || lcid == 6156)
                {
                    return "https://global.vendor.example/frFR/RNW/RNW.html";
                }
                if (lcid == 2060 || lcid == 5132)
                {
                    return "https://global.vendor.example/frBE/RNW/RNW.html";
                }
                if (lcid == 3084)
                {
                    return "https://global.vendor.example/enCA/RNW/RNW.html";
                }
                if (lcid == 4108)
                {
                    return "https://global.vendor.example/frCH/RNW/RNW.html";
                }
                if ((lcid & 255) == 10)
                {
                    return "https://global.vendor.example/esES/RNW/RNW.html";
                }

                return "http://global.vendor.example/enUS/RNW/RNW.html";
            }
        }

        static string DymoUrlsFile
        {
            // Resolved against the startup folder rather than the working directory, so reading
            // and writing both use the file beside the executable.
            get { return Path.Combine(Application.StartupPath, urls_filename); }
        }

        /**
         * @brief Loads urls from file
         */
        static void LoadDictionary()
        {
            // Any exception from reading or parsing, including a RhinoLinks value that is not an
            // array, ends in the empty catch below and leaves the remaining fields untouched.
            try
            {
                var serializer = new DYMO.Common.XmlSerializer();
                _dict = serializer.ReadPropertyList(DymoUrlsFile);

                if (_dict == null)
                    return;

                if(_dict.ContainsKey(RhinoLinksKey))
                {
                    var obj = _dict[RhinoLinksKey] as TArray;
                    var item = FindDictForLCID(obj, Application.CurrentCulture.LCID);
                    if(item != null)
                    {
                        // Each key is copied only if present, and a present value that is not a
                        // string is stored as null because of the as cast.
                        if(item.ContainsKey(HomePageUrlKey)) _homePage = item[HomePageUrlKey] as string;
                        if(item.ContainsKey(BuyLabelsPageUrlKey)) _buyLabelPage = item[BuyLabelsPageUrlKey] as string;
                        if(item.ContainsKey(TechSupportPageUrlKey)) _technicalSupportPage = item[TechSupportPageUrlKey] as string;
                    }
                }
              
            }

            catch { }
        }

        /**
         * @brief Creates file with urls
         */
        public void CreateURLsfile()
        {
            // Builds the whole tree in memory, then writes it in one call; the tree holds only the
            // current culture's entry.
            var root = new TDictionary();
            SaveToDict(root);

            var xmlSerializer = new XmlSerializer();
            xmlSerializer.WritePropertyList(root, DymoUrlsFile);
        }

        /**
         * @brief Saves properties to dictionary
         */
        void SaveToDict(TDictionary d)
        {
            var rhinoLinks = new TArray();

            var appLinks = new TDictionary();
            // Stores what the getters return right now, including empty strings where a page is
            // empty for this LCID.
            SaveToDictLCID(appLinks, Application.CurrentCulture.LCID, HomePage, BuyLabelsPage, TechnicalSupportPage);
            rhinoLinks.Add(appLinks);

            d.Add(RhinoLinksKey, rhinoLinks);
        }

        /**
         * @brief Saves properties to dictionary
         */
        void SaveToDictLCID(TDictionary d, int lcid, string hp, string blp, string tsp)
        {
            // Each entry has the shape { LCID: n, URLs: { three keys } }, which FindDictForLCID
            // expects when reading back.
            d.Add( DymoLinks.LCIDKey, lcid);

            var dict = new TDictionary();
            dict.Add(DymoLinks.HomePageUrlKey, hp);
            dict.Add(DymoLinks.BuyLabelsPageUrlKey, blp);
            dict.Add(DymoLinks.TechSupportPageUrlKey, tsp);
            
            d.Add(DymoLinks.urlsKey, dict);
        }

        static TDictionary FindDictForLCID(TArray tarr, int lcid)
        {
            TDictionary urls;
            // Scans in order and stops at the first entry whose LCID matches. If that entry has no
            // URLs dictionary, it returns null without looking at later entries. Items that are
            // not dictionaries, or that lack an LCID, are skipped.
            foreach (var item in tarr)
            {
                if(item is TDictionary)
                {
                    var d = item as TDictionary;
                    if(d.ContainsKey(DymoLinks.LCIDKey))
                    {
                        int l = d.AsInteger(DymoLinks.LCIDKey);
                        if( l == lcid)
                        {
                            if (d.ContainsKey(DymoLinks.urlsKey) && d[DymoLinks.urlsKey] is TDictionary)
                            {
                                urls = d[DymoLinks.urlsKey] as TDictionary;
                                return urls;
                            }
                            return null;
                        }
                    }
                }
            }
            return null;
        }
    }
}
