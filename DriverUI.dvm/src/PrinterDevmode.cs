/*
 * Translates printer settings between a Windows DEVMODE block in unmanaged memory (OEMDEVMODE, a
 * public part plus a private part) and the managed PrinterProperties and RipConfigParser model.
 * On/off options live as single bits in dmPrivate.dwOption1, and orientation, duplex and input
 * source use standard public fields. All other settings form an XML configuration string that is
 * gzip-compressed into dmPrivate.arCompressed. A typical call marshals the structure out with
 * PtrToStructure, decompresses and parses the XML for the model name, then reads or changes
 * values. Writes go back through UpdateDevmode, which re-reads the pointer, so changes to public
 * fields or bits must be stored with StructureToPtr first. Most methods swallow exceptions and
 * signal failure with false, an empty list or null.
 */
using DriverUI.net;
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace DriverUI.dvm
{
    /// <summary>
    /// Being a MarshalByRefObject, an instance can be called by reference from another application
    /// domain. The instance methods take a model name and a devmode pointer; the static methods
    /// work on a PrinterProperties object and are reused by the instance methods.
    /// </summary>
    public class PrinterDevmode : MarshalByRefObject, IPrinterDevmode
    {
        /// <summary>
        /// Fills props from the devmode at pdm in two stages: first the flag properties from
        /// dwOption1 and orientation from the public part, then the compressed XML, which is parsed
        /// into props.RipConfig for strModelName. Returns false if the XML can't be decompressed or
        /// parsed, but the flag properties are already set by then. The method has no catch of its
        /// own, so exceptions reach the caller. The bit layout here must match PropertiesToDevmode
        /// exactly.
        /// </summary>
        public static bool DevmodeToProperties(PrinterProperties props, IntPtr pdm, string strModelName)
        {
            bool bRet = true;
            OEMDEVMODE ripDevmode = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));

            // Orientation 2 means landscape, as PropertiesToDevmode's comment names it; any other
            // value, including 0, reads as portrait.
            props.PrintLandscape = (ripDevmode.dmPublic.dmOrientation == 2) ? true: false;
            // Bits 0 to 4 (masks 1 to 16) hold the general flags. Each test compares the masked
            // value with the mask itself, so a property is true only when its bit is set.
            props.FPanelNextPage = (1 == (ripDevmode.dmPrivate.dwOption1 & 1)) ? true : false;
            props.MirrorImage = (2 == (ripDevmode.dmPrivate.dwOption1 & 2)) ? true : false;
            props.RotateImage180[0] = (4 == (ripDevmode.dmPrivate.dwOption1 & 4)) ? true : false;
            props.RotateImage180[1] = (8 == (ripDevmode.dmPrivate.dwOption1 & 8)) ? true : false;
            props.AutoColor = (16 == (ripDevmode.dmPrivate.dwOption1 & 16)) ? true : false;
            // The high flags use bits 24 to 27: 16777216 is 1<<24 (TextImageOnly), 33554432 and
            // 67108864 are 1<<25 and 1<<26 (half panel for index 0 and 1), and 134217728 is 1<<27
            // (SplitRibbon).
            props.SplitRibbon = (134217728u == (ripDevmode.dmPrivate.dwOption1 & 134217728u)) ? true : false;
            props.TextImageOnly = (16777216u == (ripDevmode.dmPrivate.dwOption1 & 16777216u)) ? true : false;
            // Index 0 of each area array takes bits 5 to 9 (masks 32 to 512) plus bit 25; index 1
            // takes bits 10 to 14 (masks 1024 to 16384) plus bit 26, the same order shifted left
            // by five.
            props.EnableAreaResinActive[0] = (32 == (ripDevmode.dmPrivate.dwOption1 & 32)) ? true : false;
            props.EnableAreaResinKeepOut[0] = (64 == (ripDevmode.dmPrivate.dwOption1 & 64)) ? true : false;
            props.EnableAreaIccActive[0] = (128 == (ripDevmode.dmPrivate.dwOption1 & 128)) ? true : false;
            props.EnableAreaIccKeepOut[0] = (256 == (ripDevmode.dmPrivate.dwOption1 & 256)) ? true : false;
            props.EnableAreaInhibit[0] = (512 == (ripDevmode.dmPrivate.dwOption1 & 512)) ? true : false;
            props.EnableAreaHalfPanel[0] = (33554432u == (ripDevmode.dmPrivate.dwOption1 & 33554432u)) ? true : false;
            props.EnableAreaResinActive[1] = (1024 == (ripDevmode.dmPrivate.dwOption1 & 1024)) ? true : false;
            props.EnableAreaResinKeepOut[1] = (2048 == (ripDevmode.dmPrivate.dwOption1 & 2048)) ? true : false;
            props.EnableAreaIccActive[1] = (4096 == (ripDevmode.dmPrivate.dwOption1 & 4096)) ? true : false;
            props.EnableAreaIccKeepOut[1] = (8192 == (ripDevmode.dmPrivate.dwOption1 & 8192)) ? true : false;
            props.EnableAreaInhibit[1] = (16384 == (ripDevmode.dmPrivate.dwOption1 & 16384)) ? true : false;
            props.EnableAreaHalfPanel[1] = (67108864u == (ripDevmode.dmPrivate.dwOption1 & 67108864u)) ? true : false;

            //
            // Handle remaining settings from XML config
            string strXMLIn = "";
            // GetRipConfigString is an instance method, so a throwaway instance is created just to
            // call it.
            PrinterDevmode printerDevmode = new PrinterDevmode();
            if (!printerDevmode.GetRipConfigString(pdm, ref strXMLIn))
            {
                bRet = false;
            }
            else
            {
                // If parsing fails, RipConfig is not initialized and the public-field settings
                // below are skipped.
                if (!props.RipConfig.InitParser(strModelName, ref strXMLIn))
                {
                    bRet = false;
                }
                else
                { 
                    // Initialized from regular devmode settings
                    string strDplxMode = (1 == ripDevmode.dmPublic.dmDuplex) ? "false" : "true";
                    // dmDuplex 1 gives "false" and any other value, such as 2 or 3, gives "true";
                    // the public duplex field therefore replaces whatever DevOptDualSided the XML
                    // held.
                    props.RipConfig.SetPropValue(RipProps.DevOptDualSided, strDplxMode);
                    RipInputHopper rip_input_hopper = RipInputHopper.FirstAvailable;
                    // dmDefaultSource is read as an offset from 256: 256 maps to FirstAvailable,
                    // 257 to Hopper1 and 258 to Hopper2. Any other value, such as an unset 0 (0 -
                    // 256 = -256), matches no case and keeps FirstAvailable.
                    switch (ripDevmode.dmPublic.dmDefaultSource - 256)
                    {
                        case 0: rip_input_hopper = RipInputHopper.FirstAvailable; break;
                        case 1: rip_input_hopper = RipInputHopper.Hopper1; break;
                        case 2: rip_input_hopper = RipInputHopper.Hopper2; break;
                    }
                    props.RipConfig.SetPropValue(rip_input_hopper);
                }
            }
            return bRet;
        }

        /// <summary>
        /// Inverse of DevmodeToProperties: writes orientation, duplex and input source into the
        /// public fields and every flag property into dwOption1, then stores props.RipConfig's XML
        /// in compressed form. Any exception is caught and returns false; if it happens inside
        /// UpdateDevmode, the struct has already been written back at the StructureToPtr call.
        /// </summary>
        public static bool PropertiesToDevmode(IntPtr pdm, PrinterProperties props)
        {
            bool bRet = true;
            try
            {
                OEMDEVMODE ripDevmode = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));

                // Set regular devmode values
                if (props.PrintLandscape)
                {
                    ripDevmode.dmPublic.dmOrientation = 2; // DMORIENT_LANDSCAPE   
                }
                else
                {
                    ripDevmode.dmPublic.dmOrientation = 1; // DMORIENT_PORTRAIT;
                }

                // Handle the printer driver duplex setting by verifying the printer specific configuration value
                string strDplxMode = "";
                // Duplex is only touched when the config has DevOptDualSided. Convert.ToBoolean
                // accepts "true" or "false" in any letter case, mapping true to 2 and false to 1;
                // any other text throws and the method returns false.
                if (props.RipConfig.GetPropValue(RipProps.DevOptDualSided, ref strDplxMode))
                {
                    ripDevmode.dmPublic.dmDuplex = Convert.ToBoolean(strDplxMode) ? (short)2 : (short)1; // DMDUP_VERTICAL : DMDUP_SIMPLEX
                }

                //
                // Handle printer driver input hopper
                string strTemp = strDplxMode;
                // The hopper is written only when CardInputHopper exists in the config. The enum
                // value is then fetched through the typed overload and stored as 256 plus its
                // numeric value, the same offset DevmodeToProperties subtracts.
                if (props.RipConfig.GetPropValue(RipProps.CardInputHopper, ref strTemp))
                {
                    RipInputHopper currentInputHopper = RipInputHopper.LAST_INPUT;
                    props.RipConfig.GetPropValue(ref currentInputHopper);
                    ripDevmode.dmPublic.dmDefaultSource = (short)(256 + (short)currentInputHopper);
                }

                // Set private devmode values
                if (props.FPanelNextPage)
                {
                    // Each flag is set with OR or cleared with AND NOT on its own mask, so bits
                    // this method doesn't handle keep the values they had in the incoming devmode.
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 1;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~1u;
                }

                if (props.MirrorImage)
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 2;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~2u;
                }

                if (props.RotateImage180[0])
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 4;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~4u;
                }

                if (props.RotateImage180[1])
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 8;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~8u;
                }

                if (props.AutoColor)
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 16;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~16u;
                }

                // These masks must stay identical to DevmodeToProperties; SplitRibbon is bit 27
                // and TextImageOnly bit 24.
                if (props.SplitRibbon)
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 134217728u;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~134217728u;
                }

                if (props.TextImageOnly)
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 16777216u;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~16777216u;
                }

                // Area flags for index 0, masks 32 through 512, followed by half panel at bit 25.
                if (props.EnableAreaResinActive[0])
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 32;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~32u;
                }

                if (props.EnableAreaResinKeepOut[0])
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 64;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~64u;
                }

                if (props.EnableAreaIccActive[0])
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 128;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~128u;
                }

                if (props.EnableAreaIccKeepOut[0])
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 256;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~256u;
                }

                if (props.EnableAreaInhibit[0])
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 512;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~512u;
                }

                if (props.EnableAreaHalfPanel[0])
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 33554432u;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~33554432u;
                }

                // Area flags for index 1, masks 1024 through 16384, followed by half panel at bit
                // 26.
                if (props.EnableAreaResinActive[1])
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 1024;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~1024u;
                }

                if (props.EnableAreaResinKeepOut[1])
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 2048;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~2048u;
                }

                if (props.EnableAreaIccActive[1])
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 4096;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~4096u;
                }

                if (props.EnableAreaIccKeepOut[1])
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 8192;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~8192u;
                }

                if (props.EnableAreaInhibit[1])
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 16384;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~16384u;
                }

                if (props.EnableAreaHalfPanel[1])
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 | 67108864u;
                }
                else
                {
                    ripDevmode.dmPrivate.dwOption1 = ripDevmode.dmPrivate.dwOption1 & ~67108864u;
                }

                // UpdateDevmode reads pdm afresh and writes the whole struct back, so without this
                // write every change made above would be lost.
                Marshal.StructureToPtr(ripDevmode, pdm, true); // do these updates before calling compress
               
                // Update the rest of the private devmode members: compressed data
                if (!UpdateDevmode(pdm, props.RipConfig))
                {
                    bRet = false;
                }
            }
            catch (Exception)
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Builds a default configuration for strModelName from an XML file embedded in this
        /// assembly and stores it, compressed, in the private part of pdm; the public fields and
        /// dwOption1 stay as found. Returns false if the resource is missing, fails to parse or
        /// can't be compressed into the devmode.
        /// </summary>
        public bool GetDefaultDevmode(string strModelName, IntPtr pdm)
        {
            bool bRet = true;

            OEMDEVMODE ripDevmode = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
            
            try
            {
                RipConfigParser ripParser = new RipConfigParser();

                // Only the first space-separated word of the model name picks the resource: "X100
                // Series" would load DriverUI.dvm.Resources.X100.xml. The full name is still what
                // InitParser receives.
                string[] strWords = strModelName.Split(' ');
                string strModName = (typeof(PrinterDevmode).Namespace + ".Resources." + strWords[0] + ".xml");

                string xml = "";
                // If no resource has that name, GetManifestResourceStream returns null and the
                // StreamReader constructor throws, which the catch turns into false.
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(strModName))
                using (StreamReader reader = new StreamReader(stream))
                {
                    xml = reader.ReadToEnd();
                } 

                if (!ripParser.InitParser(strModelName, ref xml))
                {
                    bRet = false;
                }

                if (bRet)
                {
                    // Writes back the struct read at entry unchanged; UpdateDevmode then re-reads
                    // it and fills only the compressed config and its two size fields.
                    Marshal.StructureToPtr(ripDevmode, pdm, true); // do these updates before calling compress

                    if (!UpdateDevmode(pdm, ripParser))
                    {
                        bRet = false;
                    }
                }
            }
            catch (Exception)
            {
                bRet = false;
            }
            return bRet;
        }
        /// <summary>
        /// Copies selected settings from pdmIn into pdmOut. Both compressed configs are parsed,
        /// each property in _xmlMergeProps that the input has is set in the output, and the output
        /// config is compressed back into pdmOut. Only the private config of pdmOut changes; its
        /// public fields and dwOption1 bits are kept. Returns false if either devmode is too small,
        /// either config fails to parse, or an exception occurs, which is also written to the
        /// console.
        /// </summary>
        public bool MergeInputDevmode(string strModelName, IntPtr pdmOut, IntPtr pdmIn)
        {
            bool bRet = false;
            try
            {
                OEMDEVMODE devmodeIn = (OEMDEVMODE)Marshal.PtrToStructure(pdmIn, typeof(OEMDEVMODE));
                OEMDEVMODE devmodeOut = (OEMDEVMODE)Marshal.PtrToStructure(pdmOut, typeof(OEMDEVMODE));

                // dmDriverExtra gives the size of the private area that follows the public fields;
                // both devmodes must carry at least a whole PRIVATEDEVMODE before their compressed
                // data is used.
                if ((devmodeOut.dmPublic.dmDriverExtra < Marshal.SizeOf(typeof(PRIVATEDEVMODE)))
                    || (devmodeIn.dmPublic.dmDriverExtra < Marshal.SizeOf(typeof(PRIVATEDEVMODE))))
                {
                    bRet = false;
                }
                else
                {
 	                // Load the configurations
                    RipConfigParser ripConfigIn = new RipConfigParser();
                    RipConfigParser ripConfigOut = new RipConfigParser();
                    string strCompress = Decompress(devmodeOut.dmPrivate.arCompressed);
                    string strInCompress = Decompress(devmodeIn.dmPrivate.arCompressed);
                    // Both configs are parsed against the same model, so properties resolve alike
                    // in each. If either parse fails, nothing is written and false is returned.
                    if (ripConfigIn.InitParser(strModelName, ref strInCompress) && ripConfigOut.InitParser(strModelName, ref strCompress))
                    {
                        //
                        // Update the destination devmode
                        //
                        string strTemp="";
                        // A property missing from the input keeps the output's value. strTemp is
                        // used only when GetPropValue succeeds, so a value from an earlier pass is
                        // never copied under another property.
                        foreach (RipProps eProp in _xmlMergeProps)
                        {
                         if (ripConfigIn.GetPropValue(eProp, ref strTemp))
                            {
                                ripConfigOut.SetPropValue(eProp, strTemp);
                            }
                        }

                        // Handle the printer driver duplex setting by verifying the printer specific configuration value
                        string strDplxMode = (devmodeIn.dmPublic.dmDuplex == 1) ? "false" : "true";
                        // Set after the loop, so the input's public dmDuplex (1 gives "false", any
                        // other value "true") wins over the DevOptDualSided value copied from the
                        // input XML.
                        ripConfigOut.SetPropValue(RipProps.DevOptDualSided, strDplxMode);

                        //// Handle remaining global settings
                        bRet = UpdateDevmode(pdmOut, ripConfigOut);
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("{0} Exception caught.", e);
            }
            return bRet;
        }

        /// <summary>
        /// Returns the decompressed XML of pdm in strConfig. On any failure, such as data that
        /// isn't valid gzip, it returns false and strConfig keeps its previous value.
        /// </summary>
        public bool GetRipConfigString(IntPtr pdm, ref string strConfig)
        {
            bool bRet = false;
            try
            {
                OEMDEVMODE devmode = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
                strConfig = Decompress(devmode.dmPrivate.arCompressed);
                bRet = true;
            }
            catch (System.Exception)
            {
                bRet = false;
            }
            return bRet;
        }
        /// <summary>
        /// Lists the valid CardInputHopper values from the devmode's config; an empty list means
        /// parsing failed or an exception was swallowed.
        /// </summary>
        public List<string> GetInputBinNames(string strModelName, IntPtr pdm)
        {
            List<string> lstBinNames = new List<string>();
            try
            {
                OEMDEVMODE devmode = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
                string strConfig = Decompress(devmode.dmPrivate.arCompressed);
                RipConfigParser ripParser = new RipConfigParser();
                if (ripParser.InitParser(strModelName, ref strConfig))
                {
                    lstBinNames = ripParser.GetValidValues(RipProps.CardInputHopper);
                }
            }
            catch (System.Exception)
            {
            }
            return lstBinNames;
        }
        /// <summary>
        /// Converts the config's forms into FORM_INFO_OEM records in parser order. eOemForm is the
        /// zero-based position in that list, so the third form gets 2, and Flags is always 0. Sizes
        /// and image areas are copied field by field with no unit conversion. On an exception the
        /// forms built so far are returned, possibly none.
        /// </summary>
        public List<FORM_INFO_OEM> GetForms(string strModelName, IntPtr pdm)
        {
            List<FORM_INFO_OEM> lstForms = new List<FORM_INFO_OEM>();
            try
            {
                OEMDEVMODE devmode = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
                string strConfig = Decompress(devmode.dmPrivate.arCompressed);
                RipConfigParser ripParser = new RipConfigParser();
                if (ripParser.InitParser(strModelName, ref strConfig))
                {
                    List<RipConfigForm> lstRipForms = ripParser.GetForms();
                    if (lstRipForms.Count > 0)
                    {
                        int i = 0;
                        foreach (RipConfigForm cForm in lstRipForms)
                        {
                            FORM_INFO_OEM form = new FORM_INFO_OEM();
                            form.Flags = 0;
                            form.FormName = cForm.Value;
                            form.eOemForm = i++;
                            form.FormSize.cx = cForm.FormSize.Width;
                            form.FormSize.cy = cForm.FormSize.Height;
                            form.ImageArea.Left = cForm.ImageArea.Left;
                            form.ImageArea.Top = cForm.ImageArea.Top;
                            form.ImageArea.Right = cForm.ImageArea.Right;
                            form.ImageArea.Bottom = cForm.ImageArea.Bottom;
                            lstForms.Add(form);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return lstForms;
        }
        /// <summary>
        /// Reads the minimum and maximum of CardWidth and CardLength into min and max, width going
        /// to Size.Width and length to Size.Height. Both ranges must be present, and values are
        /// parsed as base-10 integers. If a conversion throws, false is returned but fields
        /// assigned before it keep their new values.
        /// </summary>
        public bool GetFormSizeMinMax(string strModelName, IntPtr pdm, ref Size min, ref Size max)
        {
            bool bRet = false;
            try
            {
                OEMDEVMODE devmode = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
                string strConfig = Decompress(devmode.dmPrivate.arCompressed);
                string strMinLength = "";
                string strMaxLength = "";
                string strMinWidth = "";
                string strMaxWidth = "";
                RipConfigParser ripParser = new RipConfigParser();
                if (ripParser.InitParser(strModelName, ref strConfig))
                {
                    if (ripParser.GetMinMax(RipProps.CardLength, ref strMinLength, ref strMaxLength)
                      && ripParser.GetMinMax(RipProps.CardWidth, ref strMinWidth, ref strMaxWidth))
                    {
                        min.Width = Convert.ToInt32(strMinWidth, 10);
                        min.Height = Convert.ToInt32(strMinLength, 10);
                        max.Width = Convert.ToInt32(strMaxWidth, 10);
                        max.Height = Convert.ToInt32(strMaxLength, 10);
                        bRet = true;
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return bRet;
        }
        /// <summary>
        /// Parses each valid DevCapResolution value of the form "x/y" into a Size; "300/600" gives
        /// Width 300 and Height 600. Values without exactly one slash are skipped. A non-numeric
        /// part throws, and the list built up to that point is returned.
        /// </summary>
        public List<Size> GetResolutions(string strModelName, IntPtr pdm)
        {
            List<Size> lstResolutions = new List<Size>();
            try
            {
                OEMDEVMODE devmode = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
                string strConfig = Decompress(devmode.dmPrivate.arCompressed);
                RipConfigParser ripParser = new RipConfigParser();
                if (ripParser.InitParser(strModelName, ref strConfig))
                {
                    List<string> lstResolutionNames = ripParser.GetValidValues(RipProps.DevCapResolution);
                    string[] szRes;

                    foreach (string strRes in lstResolutionNames)
                    {  
                        szRes = strRes.Split('/');
                        if (szRes.Length == 2)
                        {
                            lstResolutions.Add(new Size(Convert.ToInt32(szRes[0]), Convert.ToInt32(szRes[1])));
                        }                    
                    } 
                }
            }
            catch (System.Exception)
            {
            }
            return lstResolutions;
        }
        /// <summary>
        /// Renders a bitmap of one kind of defined area for one side. Settings come from pdm
        /// through DevmodeToProperties, and cached properties for strPrinterName are restored only
        /// if that succeeds. nSide 1 selects index 0 and any other value index 1. Returns null when
        /// the chosen list is empty, eType matches no case, or anything throws.
        /// </summary>
        public Bitmap GetDefinedArea(string strModelName, IntPtr pdm, string strPrinterName, DEFINED_AREA eType, int nSide)
        {
            Bitmap printImage = null;
            try
            {
                // pdm this should be the current devmode
                PrinterProperties newProps = new PrinterProperties();
                newProps.PrinterName = strPrinterName;
                if (PrinterDevmode.DevmodeToProperties(newProps, pdm, strModelName))
                {
                    newProps.RestoreFromCache();
                }

                int sideIndex = (1 == nSide) ? 0 : 1;
                List<RectangleF> lstAreas = new List<RectangleF>();
                Color colorIn = Color.White;
                Color colorOut = Color.Black;
                // Keep-out and inhibit areas draw with colorIn White and colorOut Black; active
                // and half-panel areas swap the two colors.
                switch (eType)
                {
                    case DEFINED_AREA.RESIN_KEEP_OUT:
                        lstAreas = newProps.DefinedAreas.ResinKeepOutAreas[sideIndex];
                        break;
                    case DEFINED_AREA.RESIN_ACTIVE:
                        lstAreas = newProps.DefinedAreas.ResinActiveAreas[sideIndex];
                        colorIn = Color.Black;
                        colorOut = Color.White;
                        break;
                    case DEFINED_AREA.ICC_KEEP_OUT:
                        lstAreas = newProps.DefinedAreas.IccKeepOutAreas[sideIndex];
                        break;
                    case DEFINED_AREA.ICC_ACTIVE:
                        lstAreas = newProps.DefinedAreas.IccActiveAreas[sideIndex];
                        colorIn = Color.Black;
                        colorOut = Color.White;
                        break;
                    case DEFINED_AREA.INHIBIT:
                        lstAreas = newProps.DefinedAreas.InhibitAreas[sideIndex];
                        break;
                    case DEFINED_AREA.HALF_PANEL:
                        lstAreas = newProps.DefinedAreas.HalfPanelAreas[sideIndex];
                        colorIn = Color.Black;
                        colorOut = Color.White;
                        break;
                }

                if (lstAreas.Count > 0)
                {
                    printImage = PrinterDefinedArea.CreateDefinedAreaBitmap(newProps.RipConfig, lstAreas, colorIn, colorOut);
                    // Side 1 is always turned by Rotate180FlipX, which equals a vertical flip.
                    // Side 2 gets the same in landscape and only a horizontal flip in portrait.
                    if (null != printImage)
                    {
                        // preview is not correct rotation
                        if (1 == nSide)
                        {
                            printImage.RotateFlip(RotateFlipType.Rotate180FlipX);
                        }
                        else if (newProps.PrintLandscape)
                        {
                            printImage.RotateFlip(RotateFlipType.Rotate180FlipX);
                        }
                        else
                        {
                            printImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return printImage;
        }
        /// <summary>
        /// Applies a ribbon chosen by its device ID to the config stored in pdm. Properties are
        /// loaded from the devmode and the printer's cache, the static overload picks duplex and
        /// panel settings, and only on success is the config compressed back into pdm. The
        /// dwOption1 bits and public fields of pdm are not rewritten here.
        /// </summary>
        public bool SetAutoConfigRibbon(string strModelName, IntPtr pdm, string strPrinterName, int nRibbonID, bool bHasFlipper)
        {
            bool bRet = false;
            try
            {
                PrinterProperties newProps = new PrinterProperties();
                newProps.PrinterName = strPrinterName;
                // pdm this should be the current devmode
                if (PrinterDevmode.DevmodeToProperties(newProps, pdm, strModelName))
                {
                    newProps.RestoreFromCache();
                    // Set after RestoreFromCache, so the caller's flipper value is the one the
                    // static overload sees.
                    newProps.DeviceConfig.FlipperModule = bHasFlipper;

                    bRet = PrinterDevmode.SetAutoConfigRibbon(newProps, nRibbonID);
 
                    // Update the ripparser devmode
                    if (bRet && !UpdateDevmode(pdm, newProps.RipConfig))
                    {
                        bRet = false;
                    }
                }
            }
            catch (System.Exception)
            { 
            }
            return bRet;
        }
        /// <summary>
        /// Switches the config to ribbon nRibbonID and derives DevOptDualSided and the panel lists
        /// for both sides. Nothing changes and false is returned when the current ribbon type or
        /// the dual-sided value can't be read, or when nRibbonID already is the current ribbon. An
        /// ID not found among the ribbons skips the duplex choice but still sets panels if split
        /// colors exist for it.
        /// </summary>
        public static bool SetAutoConfigRibbon(PrinterProperties printerProps, int nRibbonID)
        {
            bool bRet = false;
            string strDplxType = "";
            bool bTaskDuplex = false;
            try
            {
                string strRibbonTypePrior = "";
                if (printerProps.RipConfig.GetPropValue(RipProps.ImgClrRibbonType, ref strRibbonTypePrior)
                  && (Convert.ToInt32(strRibbonTypePrior) != nRibbonID)
                  && printerProps.RipConfig.GetPropValue(RipProps.DevOptDualSided, ref strDplxType))
                {
                    List<RipConfigRibbon> lstAvailableRibbons = printerProps.RipConfig.GetRibbons();
                    RipConfigRibbon cRipConfigRibbon = lstAvailableRibbons.Where(X => X.DeviceID == nRibbonID).FirstOrDefault();
                    if (null != cRipConfigRibbon)
                    {
                        // bTaskDuplex marks ribbons whose panels are split over two sides, while
                        // DevOptDualSided is forced on only with a flipper. It is never turned off
                        // here, so an earlier dual-sided setting stays.
                        switch (cRipConfigRibbon.eName)
                        {
                            case RipRibbonName.YMCK:
                                // Plain YMCK counts as two-sided only when the split ribbon option
                                // and a flipper are both on.
                                if (printerProps.SplitRibbon && printerProps.DeviceConfig.FlipperModule)
                                {
                                    printerProps.RipConfig.SetPropValue(RipProps.DevOptDualSided, Convert.ToString(true));
                                    bTaskDuplex = true;
                                }
                                break;
                            case RipRibbonName.YMCKK:
                            case RipRibbonName.YMCKOK:
                            case RipRibbonName.YMCKIKI:
                            case RipRibbonName.YMCKK_Half:
                            case RipRibbonName.YMCKOK_Half:
                            case RipRibbonName.YMCKOKO_Half:
                                bTaskDuplex = true;
                                if (printerProps.DeviceConfig.FlipperModule)
                                {
                                    printerProps.RipConfig.SetPropValue(RipProps.DevOptDualSided, Convert.ToString(true));
                                }
                                break;
                            case RipRibbonName.YMCKO: // Single panel for back only, no flip
                            case RipRibbonName.YMCFKO: // Single panel still
                            case RipRibbonName.YMCFKOK: // Single panel for back
                            case RipRibbonName.YMCFK: // Single panel still
                            case RipRibbonName.YMCFKK:
                            case RipRibbonName.YMCIKH://Single-sided, no flip
                            case RipRibbonName.DURABLE_YMCKI:
                            case RipRibbonName.YMCK_Half:
                                break;
                        }
                        // These two ribbons are also treated as split across sides for the panel
                        // lists, although the switch leaves dual-sided printing unchanged for
                        // them.
                        if ((RipRibbonName.YMCFKK == cRipConfigRibbon.eName) || (RipRibbonName.YMCFKOK == cRipConfigRibbon.eName))
                        {
                            bTaskDuplex = true;
                        }
                    }

                    // Setup the optimal panel options
                    string strSplitPanels = "";
                    string strSplitPanelsB = "";
                    // GetSplitRibbonColors fills the panel lists for side 1 and side 2; when it
                    // fails, nothing is changed and false is returned.
                    if (printerProps.RipConfig.GetSplitRibbonColors(nRibbonID, ref strSplitPanels, ref strSplitPanelsB))
                    {
                        // Single side case apparently 
                        if (!bTaskDuplex)
                        {
                            // For a single-sided task both sides get the joined list: side 1 "A"
                            // and side 2 "B" become "A,B" on each. An empty side 2 leaves side 1's
                            // list as it is and copies it.
                            if (strSplitPanelsB.Length > 0)
                            {
                                strSplitPanels += (',' + strSplitPanelsB);
                            }
                            strSplitPanelsB = strSplitPanels;
                        }

                        // Update based on split ribbon settings
                        if (printerProps.RipConfig.SetPropValue(RipProps.ImgClrRibbonType, nRibbonID.ToString())
                          && printerProps.RipConfig.SetPropValue(RipProps.ImgClrPanelsSide1, strSplitPanels)
                          && printerProps.RipConfig.SetPropValue(RipProps.ImgClrPanelsSide2, strSplitPanelsB))
                        {
                            bRet = true;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return bRet;
        }
        /// <summary>
        /// Same flow as the instance SetAutoConfigRibbon, for transfer film nFilmID: load
        /// properties from pdm and the cache, change the film type, and compress the config back
        /// into pdm only when a change was made.
        /// </summary>
        public bool SetAutoConfigXferFilm(string strModelName, IntPtr pdm, string strPrinterName, int nFilmID)
        {
            bool bRet = false;
            try
            {                
                PrinterProperties newProps = new PrinterProperties();
                newProps.PrinterName = strPrinterName;                
                // pdm this should be the current devmode
                if (PrinterDevmode.DevmodeToProperties(newProps, pdm, strModelName))
                {
                    newProps.RestoreFromCache();
                    
                    bRet = PrinterDevmode.SetAutoConfigXferFilm(newProps, nFilmID);
 
                    // Update the ripparser devmode
                    if (bRet && !UpdateDevmode(pdm, newProps.RipConfig))
                    {
                        bRet = false;
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return bRet;
        }
        /// <summary>
        /// Sets XferFilmType to nFilmID only when the current type is readable, the ID is among the
        /// config's films, and it differs from the current one; choosing the film already in use
        /// returns false. A non-numeric current value makes Convert.ToInt32 throw, which also gives
        /// false.
        /// </summary>
        public static bool SetAutoConfigXferFilm(PrinterProperties printerProps, int nFilmID)
        {
            bool bRet = false;
            try
            {
                List<RipConfigXferFilm> lstAvailableFilms = printerProps.RipConfig.GetXferFilms();
                RipConfigXferFilm selFilm = lstAvailableFilms.Where(X => X.DeviceID == nFilmID).FirstOrDefault();
                string strFilmType = "";
                if (printerProps.RipConfig.GetPropValue(RipProps.XferFilmType, ref strFilmType)
                  && (null != selFilm)
                  && (selFilm.DeviceID != Convert.ToInt32(strFilmType))
                  && printerProps.RipConfig.SetPropValue(RipProps.XferFilmType, selFilm.DeviceID.ToString()))
                {
                    bRet = true;
                }
            }
            catch (System.Exception)
            {
                bRet = false;
            }
            return bRet;
        }
        /// <summary>
        /// Looks up a property by category and name strings instead of a RipProps value. strValue
        /// is emptied before anything else, so a caller's old value never survives the call.
        /// </summary>
        public bool GetPropertyValue(string strModelName, IntPtr pdm, string strCategory, string strProperty, ref string strValue)
        {
            bool bRet = false;
            strValue = "";
            try
            {
                OEMDEVMODE devmode = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
                string strConfig = Decompress(devmode.dmPrivate.arCompressed);
                RipConfigParser ripParser = new RipConfigParser();
                if (ripParser.InitParser(strModelName, ref strConfig) 
                  && ripParser.GetPropValue(strCategory, strProperty, ref strValue))
                {
                    bRet = true;
                }
            }
            catch (System.Exception)
            {
            }
            return bRet;
        }
        /// <summary>
        /// A model counts as color-capable when any ribbon in its config has "YMC" anywhere in its
        /// value, compared ignoring case. A parse failure or exception gives false.
        /// </summary>
        public bool SupportsColor(string strModelName, IntPtr pdm)
        {
            bool bColorDevice = false;
            try
            {
                OEMDEVMODE devmode = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
                string strConfig = Decompress(devmode.dmPrivate.arCompressed);
                RipConfigParser ripParser = new RipConfigParser();
                if (ripParser.InitParser(strModelName, ref strConfig))
                {
                    List<string> listValues = ripParser.GetRibbons().Select(x => x.Value).ToList();
                    foreach (String strValue in listValues)
                    {
                        // All color ribbons have YMC as part of name
                        if (strValue.IndexOf("YMC", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            bColorDevice = true;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return bColorDevice;
        }

        /// <summary>
        /// Serializes the parser's configuration, UTF-8 encodes it and gzip-compresses it into
        /// dmPrivate.arCompressed, recording both sizes. It reads the struct from pdm itself, so
        /// callers must already have written their own changes to pdm. The struct is written back
        /// only when GetConfigString succeeds; an error from Compress propagates to the caller.
        /// </summary>
        private static bool UpdateDevmode(IntPtr pdm, RipConfigParser ripParser)
        {
            bool bRet = true;

            // The update the devmode
            string strUpdateDevmode = "";
            OEMDEVMODE devmode = (OEMDEVMODE)Marshal.PtrToStructure(pdm, typeof(OEMDEVMODE));
            if (!ripParser.GetConfigString(ref strUpdateDevmode))
            {
                bRet = false;
            }
            else
            {
                byte[] bytesExpand = Encoding.UTF8.GetBytes(strUpdateDevmode);
                // cbExpanded counts encoded bytes, not characters, so non-ASCII text counts for
                // more than its string length.
                devmode.dmPrivate.cbExpanded = (uint)bytesExpand.Length;
                // Compress fills the arCompressed array of this marshaled copy in place;
                // StructureToPtr below then copies it into unmanaged memory.
                devmode.dmPrivate.cbCompressed = (uint)Compress(bytesExpand, devmode.dmPrivate.arCompressed);
            }

            if (bRet)
            {
                // fDeleteOld true makes the marshaler free any unmanaged memory referenced by the
                // old structure before it is overwritten.
                Marshal.StructureToPtr(devmode, pdm, true);
            }
            return bRet;
        } 
        /// <summary>
        /// Gzip-compresses dataIn into the fixed buffer dataOut and returns the number of bytes
        /// written. A MemoryStream over an existing array can't grow, so output longer than dataOut
        /// throws NotSupportedException. Bytes past the returned length keep whatever dataOut held
        /// before.
        /// </summary>
        private static Int64 Compress(byte[] dataIn, byte[] dataOut)
        {
            Int64 lRet = 0;
            MemoryStream compressedMemory = new MemoryStream(dataOut);
            // leaveOpen is true so the memory stream stays usable after the GZipStream is
            // disposed; disposal flushes the last block and footer, and only then is Position the
            // full compressed length.
            using(GZipStream compressedStream = new GZipStream(compressedMemory, CompressionMode.Compress, true)) 
            {
                compressedStream.Write(dataIn, 0, dataIn.Length);                
            }
            lRet = compressedMemory.Position;
            compressedMemory.Close();            
            return lRet;
        }
        /// <summary>
        /// Inflates a gzip byte array and decodes the result as UTF-8, the reverse of
        /// UpdateDevmode's encoding. Data that isn't valid gzip throws, and every caller here runs
        /// it inside a try.
        /// </summary>
        private static string Decompress(byte[] data)
        {
            var compressedms = new MemoryStream(data);
            var decompressedms = new MemoryStream();
            using (var zip = new GZipStream(compressedms, CompressionMode.Decompress))
            {
                zip.CopyTo(decompressedms);
            }
            return Encoding.UTF8.GetString(decompressedms.ToArray());
        }

        /// <summary>
        /// The settings MergeInputDevmode copies from an input config to an output config; a
        /// property not listed keeps the output's own value in a merge. DevOptDualSided is listed
        /// but is replaced afterwards from the input's public duplex field.
        /// </summary>
        private static readonly RipProps[] _xmlMergeProps = new RipProps[] {
          RipProps.CardInputHopper,
          RipProps.CardThickness,
          RipProps.CardType, 
          RipProps.CardLength, 
          RipProps.CardWidth,
          RipProps.CardMarginLeft, 
          RipProps.CardMarginTop, 
          RipProps.CardMarginRight, 
          RipProps.CardMarginBottom,
          RipProps.DevOptNoEject,
          RipProps.DevOptDpiX, 
          RipProps.DevOptDpiY, 
          RipProps.DevOptEjectSide1Up, 
          RipProps.DevOptResinScramble, 
          RipProps.DevOptFlipCard,
          RipProps.DevOptDualSided,
          RipProps.DevOptEncryptJob, 
          RipProps.DevOptWriteOnly, 
          RipProps.FltnEnabled, 
          RipProps.FltnDwellTime, 
          RipProps.FltnTemperature, 
          RipProps.FltnDelay, 
          RipProps.FltnUseDefaults, 
          RipProps.ImgClrRibbonType, 
          RipProps.ImgClrBlackLevel, 
          RipProps.ImgClrColorMatch, 
          RipProps.ImgClrPanelsSide1, 
          RipProps.ImgClrPanelsSide2, 
          RipProps.ImgClrResinDither, 
          RipProps.ImgClrHeatDyesub, 
          RipProps.ImgClrHeatResin, 
          RipProps.ImgClrHeatOverlay, 
          RipProps.ImgClrHeatErase, 
          RipProps.ImgClrInvertFPanel, 
          RipProps.ImgClrUseKResin, 
          RipProps.ImgClrYMCUnderK, 
          RipProps.ImgPosHorizontalSide1, 
          RipProps.ImgPosHorizontalSide2, 
          RipProps.ImgPosVerticalSide1, 
          RipProps.ImgPosVerticalSide2, 
          RipProps.XferFilmType, 
          RipProps.XferTemperature, 
          RipProps.XferDwellTime, 
          RipProps.XferDwellTime2, 
          RipProps.XferDualPass, 
          RipProps.XferUseDefaults, 
          RipProps.XferMode, 
          RipProps.XferOffset, 
          RipProps.MagCoercivity, 
          RipProps.MagShiftLeft, 
          RipProps.MagStartOfData, 
          RipProps.MagEndOfData, 
          RipProps.MagTrack1Mode, 
          RipProps.MagTrack1LRC, 
          RipProps.MagTrack1Size, 
          RipProps.MagTrack1Parity, 
          RipProps.MagTrack1Offset, 
          RipProps.MagTrack1Density, 
          RipProps.MagTrack1BitOrder, 
          RipProps.MagTrack1AddZeros, 
          RipProps.MagTrack1ReverseBits, 
          RipProps.MagTrack2Mode, 
          RipProps.MagTrack2LRC, 
          RipProps.MagTrack2Size, 
          RipProps.MagTrack2Parity, 
          RipProps.MagTrack2Offset, 
          RipProps.MagTrack2Density, 
          RipProps.MagTrack2BitOrder, 
          RipProps.MagTrack2AddZeros, 
          RipProps.MagTrack2ReverseBits, 
          RipProps.MagTrack3Mode, 
          RipProps.MagTrack3LRC, 
          RipProps.MagTrack3Size, 
          RipProps.MagTrack3Parity, 
          RipProps.MagTrack3Offset, 
          RipProps.MagTrack3Density, 
          RipProps.MagTrack3BitOrder, 
          RipProps.MagTrack3AddZeros, 
          RipProps.MagTrack3ReverseBits
        };
    }
}
