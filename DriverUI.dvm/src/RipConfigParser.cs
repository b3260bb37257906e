/*
 * Loads an XML RIP configuration into a PrinterModel document, picks one printer model from it by
 * name, then reads and edits that model's media lists and properties. InitParser must run first:
 * it fills _doc and, on a name match, _model, and the members that read the model skip their work
 * while _model is null. Property reads and writes go through FindProperty, which maps a RipProps
 * value to a category and property name with RipXmlSchema.FindPropSchema and then walks the
 * model's properties; SetPropValue stores only what ValidatePropValue accepts. The enum overloads
 * translate between enums and stored strings through RipXmlSchema, and GetConfigString turns _doc
 * back into text. The methods that walk the XML tree catch all exceptions and report failure
 * through a false return, a null or a shorter list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;

namespace DriverUI.dvm
{
    public class RipConfigParser
    {
        /// <summary>
        /// Whole parsed configuration; GetConfigString serialises it and _model is reached through
        /// it.
        /// </summary>
        PrinterModel.PrinterModel2 _doc;
        /// <summary>
        /// Model element chosen by InitParser; assigned only when a model name matches. Every media
        /// and property reader and writer starts from it.
        /// </summary>
        PrinterModel.modelType _model;

        /// <summary>
        /// Parses strRipConfig and selects the model whose name equals modelName with a
        /// case-sensitive comparison. Returns true only on a match; a parse failure, a missing
        /// printer element or an unmatched name all give false. strRipConfig is passed by ref but
        /// is only read.
        /// </summary>
        public bool InitParser(string modelName, ref string strRipConfig)
        {
            bool bRetVal = false;
            try
            {
                // _doc is replaced before the search, so it holds the new document even when no
                // model matches.
                _doc = PrinterModel.PrinterModel2.LoadFromString(strRipConfig);

                // Only the first printer element is searched; models under any later printer
                // element are never chosen.
                PrinterModel.printerType printer = _doc.printer.First;
                foreach (PrinterModel.modelType model in printer.model)
                {
                    if (modelName == model.name.Value)
                    {
                        _model = model;
                        bRetVal = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }

            return bRetVal;
        }

        /// <summary>
        /// Writes the text produced from _doc into strConfig and returns false only when no
        /// document has been loaded. If SaveToString throws, strConfig keeps its previous contents.
        /// </summary>
        public bool GetConfigString(ref string strConfig)
        {
            bool bRetVal = true;

            if (_doc == null)
            {
                bRetVal = false;
            }
            else
            {
                try
                {
                    strConfig = _doc.SaveToString(false);
                }
                catch (Exception)
                {
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Lists a property's allowed strings in document order. The list is empty when no model is
        /// loaded, the property is not found or it has no valid_values element; if reading throws
        /// partway, the values read before the exception are kept.
        /// </summary>
        public List<string> GetValidValues(RipProps eProp)
        {
            List<string> lstValidValues = new List<string>();
            PrinterModel.propType xmlProp = null;

            if (_model != null)
            {
                xmlProp = FindProperty(eProp);
                if (xmlProp != null)
                {
                    try
                    {
                        if (xmlProp.valid_values.Exists)
                        {
                            PrinterModel.valid_valuesType valid_values = xmlProp.valid_values.First;
                            foreach (PrinterModel.valueType value in valid_values.value2)
                            {
                                lstValidValues.Add(value.Value);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return lstValidValues;
        }

        /// <summary>
        /// Builds one RipConfigRibbon per ribbon element under media/ribbon_types, converting names
        /// to enums through RipXmlSchema and device IDs with Convert.ToInt32. Without a model,
        /// media or ribbon_types the list is empty.
        /// </summary>
        public List<RipConfigRibbon> GetRibbons()
        {
            List<RipConfigRibbon> lstRibbons = new List<RipConfigRibbon>();

            if (_model != null)
            {
                try
                {
                    if (_model.media.Exists && _model.media.First.ribbon_types.Exists)
                    {
                        PrinterModel.ribbon_typesType ribbon_types = _model.media.First.ribbon_types.First;
                        foreach (PrinterModel.ribbonType ribbon in ribbon_types.ribbon)
                        {
                            RipConfigRibbon ripRibbon = new RipConfigRibbon();
                            // A ribbon name with no enum ends the whole loop, so that ribbon and
                            // every ribbon after it are left out of the result.
                            if (!RipXmlSchema.FindEnumFromName(ref ripRibbon.eName, ribbon.name.Value))
                                break;

                            ripRibbon.Value = ribbon.name.Value;
                            // A non-numeric device_id throws here; the catch below then returns
                            // only the ribbons collected before this one.
                            ripRibbon.DeviceID = Convert.ToInt32(ribbon.device_id.Value);
                            ripRibbon.PartNumber = ribbon.part_number.Value;
                            ripRibbon.OEMPartNumber = ribbon.oem_part_number.Value;
                            ripRibbon.Grade = ribbon.grade.Value;

                            if (ribbon.panel.Exists)
                            {
                                foreach (PrinterModel.panelType panel in ribbon.panel)
                                {
                                    RipConfigRibbon.Panel ripPanel = new RipConfigRibbon.Panel();
                                    // An unknown panel color or composition ends this ribbon's
                                    // panel loop. Panels already added stay on the ribbon, later
                                    // ones are dropped, and the ribbon itself is still added.
                                    if (!RipXmlSchema.FindEnumFromName(ref ripPanel.eColor, panel.color.Value))
                                        break;

                                    ripPanel.DeviceID = Convert.ToInt32(panel.device_id.Value);
                                    if (!RipXmlSchema.FindEnumFromName(ref ripPanel.eComposition, panel.composition.Value))
                                        break;

                                    if (panel.option.Exists)
                                    {
                                        foreach (PrinterModel.optionType option in panel.option)
                                        {
                                            RipPanelOption ePanelOption = RipPanelOption.LAST_PANELOPTION;
                                            // An unknown option name stops reading options for
                                            // this panel. The panel keeps the options read before
                                            // it and is still added.
                                            if (!RipXmlSchema.FindEnumFromName(ref ePanelOption, option.Value))
                                                break;

                                            ripPanel.Options.Add(ePanelOption);
                                        }
                                    }

                                    ripRibbon.Panels.Add(ripPanel);
                                }
                            }

                            lstRibbons.Add(ripRibbon);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return lstRibbons;
        }

        /// <summary>
        /// Joins the panels' device IDs with commas in list order. For example, IDs 4, 1 and 2 give
        /// "4,1,2", and an empty list gives an empty string. This is the format GetCardSidePanels
        /// splits.
        /// </summary>
        public string PanelListToString(List<RipConfigRibbon.Panel> lstPanels)
        {
            string strPanels = "";
            List<int> lstID = new List<int>();

            lstPanels.ForEach(x => lstID.Add(x.DeviceID));
            strPanels = string.Join(",", lstID);

            return strPanels;
        }

        /// <summary>
        /// Turns a comma-separated list of panel device IDs, such as a side string from
        /// GetSplitRibbonColors, into the matching panels of ribbon, in the listed order; IDs with
        /// no panel are skipped. When several panels share an ID, side 1 takes the first and side 2
        /// the last. For example, with panels whose IDs are 5, 6, 5, the input "5" gives the first
        /// panel for side 1 and the third for side 2.
        /// </summary>
        public List<RipConfigRibbon.Panel> GetCardSidePanels(RipConfigRibbon ribbon, string strSideColors, bool bSide1)
        {
            List<RipConfigRibbon.Panel> lstPanels = new List<RipConfigRibbon.Panel>();

            string[] colors = strSideColors.Split(',');
            RipConfigRibbon.Panel foundPanel;
            foreach (string strColor in colors)
            {
                // Convert.ToInt32 runs inside the predicate, so a non-numeric or empty entry
                // throws out of this method as soon as the ribbon has a panel to test. Nothing
                // here catches that exception.
                foundPanel = bSide1 ? ribbon.Panels.FirstOrDefault(x => x.DeviceID == Convert.ToInt32(strColor)) :
                    ribbon.Panels.LastOrDefault(x => x.DeviceID == Convert.ToInt32(strColor));
                if (foundPanel != null)
                {
                    lstPanels.Add(foundPanel);
                }
            }

            return lstPanels;
        }

        /// <summary>
        /// Finds the ribbon whose device_id equals nRibbonID and splits its panel device IDs into
        /// two comma-separated strings. Panels carrying a "Split" option go to strSide2 and all
        /// others to strSide1, each in document order. For panels 1, 2, 3 where only 3 is split,
        /// strSide1 becomes "1,2" and strSide2 becomes "3". Returns false without a model, media or
        /// ribbon_types, or on an exception. If no ribbon has that ID, it returns true and leaves
        /// both strings unchanged.
        /// </summary>
        public bool GetSplitRibbonColors(int nRibbonID, ref string strSide1, ref string strSide2)
        {
            bool bRetVal = true;
            if (_model == null)
            {
                bRetVal = false;
            }
            else
            {
                try
                {
                    if (!_model.media.Exists || !_model.media.First.ribbon_types.Exists)
                    {
                        bRetVal = false;
                    }
                    else
                    {
                        PrinterModel.ribbon_typesType ribbon_types = _model.media.First.ribbon_types.First;
                        foreach (PrinterModel.ribbonType ribbon in ribbon_types.ribbon)
                        {
                            if (nRibbonID == Convert.ToInt32(ribbon.device_id.Value))
                            {
                                List<string> side1 = new List<string>();
                                List<string> side2 = new List<string>();

                                if (ribbon.panel.Exists)
                                {
                                    foreach (PrinterModel.panelType panel in ribbon.panel)
                                    {
                                        bool bSplit = false;
                                        if (panel.option.Exists)
                                        {
                                            foreach (PrinterModel.optionType option in panel.option)
                                            {
                                                // The match is case-sensitive and stops at the first
                                                // Split option found.
                                                if ("Split" == option.Value)
                                                {
                                                    bSplit = true;
                                                    break;
                                                }
                                            }
                                        }

                                        if (bSplit)
                                        {
                                            side2.Add(panel.device_id.Value);
                                        }
                                        else
                                        {
                                            side1.Add(panel.device_id.Value);
                                        }
                                    }
                                }

                                strSide1 = string.Join(",", side1);
                                strSide2 = string.Join(",", side2);

                                // Only the first ribbon with a matching ID is used.
                                break;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    bRetVal = false;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Builds one RipConfigForm per size element under media/card_sizes. The page size comes
        /// from page_area width and length, and the printable rectangle from the imageable_area
        /// edges. The casts to int drop any fractional part, and a reading error ends the list at
        /// the sizes read so far.
        /// </summary>
        public List<RipConfigForm> GetForms()
        {
            List<RipConfigForm> lstCardForms = new List<RipConfigForm>();

            if (_model != null)
            {
                try
                {
                    if (_model.media.Exists && _model.media.First.card_sizes.Exists)
                    {
                        PrinterModel.card_sizesType card_sizes = _model.media.First.card_sizes.First;
                        foreach (PrinterModel.sizeType size in card_sizes.size)
                        {
                            RipForms eCardForm = RipForms.LAST_FORM;
                            // The lookup result is ignored. A size whose name has no enum is still
                            // listed, with whatever value eCardForm holds after the failed lookup;
                            // it starts as LAST_FORM.
                            RipXmlSchema.FindEnumFromName(ref eCardForm, size.name.Value);

                            lstCardForms.Add(new RipConfigForm(size.name.Value, eCardForm,
                                new Size((int)size.page_area.First.width.Value, (int)size.page_area.First.length.Value),
                                Rectangle.FromLTRB((int)size.imageable_area.First.left.Value, 
                                (int)size.imageable_area.First.top.Value, (int)size.imageable_area.First.right.Value, 
                                (int)size.imageable_area.First.bottom.Value)));
                        }
                    }
                }
                catch(Exception) 
                {
                }
            }

            return lstCardForms;
        }

        /// <summary>
        /// Builds one RipConfigXferFilm per film element under media/film_types and gathers its
        /// default elements into one CardDefaults entry per description. An unknown film name ends
        /// the film loop, leaving that film and all later ones out.
        /// </summary>
        public List<RipConfigXferFilm> GetXferFilms()
        {
            List<RipConfigXferFilm> lstXferFilms = new List<RipConfigXferFilm>();
            
            if (_model != null)
            {
                try
                {
                    if (_model.media.Exists && _model.media.First.film_types.Exists)
                    {
                        PrinterModel.film_typesType film_types = _model.media.First.film_types.First;
                        foreach (PrinterModel.filmType film in film_types.film)
                        {
                            RipConfigXferFilm ripXferFilm = new RipConfigXferFilm();
                            if (!RipXmlSchema.FindEnumFromName(ref ripXferFilm.eName, film.name.Value))
                                break;

                            ripXferFilm.Value = film.name.Value;
                            ripXferFilm.DeviceID = Convert.ToInt32(film.device_id.Value);

                            if (film.default2.Exists)
                            {
                                foreach (PrinterModel.defaultType xmlDefault in film.default2)
                                {
                                    // Defaults are grouped by their desc text. The first default
                                    // with a new desc creates an entry, and later defaults with
                                    // the same desc fill other fields of that entry; for example,
                                    // a Dwell default and a Temp default sharing one desc give a
                                    // single entry holding both.
                                    RipConfigXferFilm.CardDefaults ripCardDefaults = ripXferFilm.lstDefaults.FirstOrDefault(x => x.Description == xmlDefault.desc.Value);
                                    if (ripCardDefaults == null)
                                    {
                                        ripCardDefaults = new RipConfigXferFilm.CardDefaults();
                                        ripCardDefaults.Description = xmlDefault.desc.Value;
                                        // This lookup's result is ignored, so an entry is kept
                                        // even when its description maps to no enum.
                                        RipXmlSchema.FindEnumFromName(ref ripCardDefaults.eName, xmlDefault.desc.Value);

                                        ripXferFilm.lstDefaults.Add(ripCardDefaults);
                                    }

                                    RipMediaDefault ripMediaDefault = RipMediaDefault.LAST_MEDIADEFAULT;
                                    // An unknown default name ends this film's default loop. The
                                    // film is still added with the defaults read before it, and
                                    // any entry just created for a new desc stays in the list even
                                    // if no field was set.
                                    if (!RipXmlSchema.FindEnumFromName(ref ripMediaDefault, xmlDefault.name.Value))
                                        break;

                                    // Only Dwell, Temp and Dwell2 are stored for films; any other
                                    // recognised name leaves the entry unchanged.
                                    switch (ripMediaDefault)
                                    {
                                        case RipMediaDefault.Dwell:
                                            ripCardDefaults.dwell = Convert.ToInt32(xmlDefault.value2.Value);
                                            break;

                                        case RipMediaDefault.Temp:
                                            ripCardDefaults.temp = Convert.ToInt32(xmlDefault.value2.Value);
                                            break;

                                        case RipMediaDefault.Dwell2:
                                            ripCardDefaults.dwell2 = Convert.ToInt32(xmlDefault.value2.Value);
                                            break;
                                    }
                                }
                            }

                            lstXferFilms.Add(ripXferFilm);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return lstXferFilms;
        }

        /// <summary>
        /// Builds one RipConfigCardType per card element under media/card_types. Dwell,
        /// temperature, second dwell and delay are taken only from defaults whose desc equals the
        /// category name that RipXmlSchema gives for FltnDwellTime. An unknown card name ends the
        /// card loop.
        /// </summary>
        public List<RipConfigCardType> GetCardTypes()
        {
            List<RipConfigCardType> lstCardTypes = new List<RipConfigCardType>();

            if (_model != null)
            {
                try
                {
                    if (_model.media.Exists && _model.media.First.card_types.Exists)
                    {
                        PrinterModel.card_typesType card_types = _model.media.First.card_types.First;
                        foreach (PrinterModel.cardType card in card_types.card)
                        {
                            RipConfigCardType ripCardType = new RipConfigCardType();
                            if (!RipXmlSchema.FindEnumFromName(ref ripCardType.eName, card.name.Value))
                                break;

                            ripCardType.Value = card.name.Value;

                            if (card.default2.Exists)
                            {
                                foreach (PrinterModel.defaultType xmlDefault in card.default2)
                                {
                                    string strCategory = "";
                                    string strProperty = "";
                                    // The category name does not depend on the loop, so the same
                                    // lookup gives the same answer on every pass. Defaults filed
                                    // under any other desc are ignored.
                                    RipXmlSchema.FindPropSchema(RipProps.FltnDwellTime, ref strCategory, ref strProperty);
                                    if (strCategory == xmlDefault.desc.Value)
                                    {
                                        RipMediaDefault ripMediaDefault = RipMediaDefault.LAST_MEDIADEFAULT;
                                        // An unknown default name ends this card's default loop;
                                        // the card is still added with the values read so far.
                                        if (!RipXmlSchema.FindEnumFromName(ref ripMediaDefault, xmlDefault.name.Value))
                                            break;

                                        switch (ripMediaDefault)
                                        {
                                            case RipMediaDefault.Dwell:
                                                ripCardType.dwell = Convert.ToInt32(xmlDefault.value2.Value);
                                                break;

                                            case RipMediaDefault.Temp:
                                                ripCardType.temp = Convert.ToInt32(xmlDefault.value2.Value);
                                                break;

                                            case RipMediaDefault.Dwell2:
                                                ripCardType.dwell2 = Convert.ToInt32(xmlDefault.value2.Value);
                                                break;

                                            case RipMediaDefault.Delay:
                                                ripCardType.delay = Convert.ToInt32(xmlDefault.value2.Value);
                                                break;
                                        }
                                    }
                                }
                            }

                            lstCardTypes.Add(ripCardType);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return lstCardTypes;
        }

        /// <summary>
        /// Derives the current form from the CardLength and CardWidth properties. It returns the
        /// first form from GetForms whose name maps to a RipForms value and whose page size equals
        /// those two numbers, or false when either property is missing or no form matches. eForm
        /// starts at CR80 but is the ref target of each lookup in the loop, so after a miss it may
        /// hold another form's value.
        /// </summary>
        public bool GetPropValue(ref RipForms eForm)
        {
            bool bRetVal = false;
            eForm = RipForms.CR80;

            string strCardLength = "";
            string strCardWidth = "";

            if (GetPropValue(RipProps.CardLength, ref strCardLength) &&
                GetPropValue(RipProps.CardWidth, ref strCardWidth))
            {
                List<RipConfigForm> lstForms = GetForms();
                foreach(RipConfigForm ripCustomForm in lstForms)
                {
                    if (RipXmlSchema.FindEnumFromName(ref eForm, ripCustomForm.Value) &&
                        ripCustomForm.FormSize.Width == Convert.ToInt32(strCardWidth) &&
                        ripCustomForm.FormSize.Height == Convert.ToInt32(strCardLength))
                    {
                        bRetVal = true;
                        break;
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Finds the form named by eForm and writes its size and margins into six properties. Left
        /// and top margins are the imageable rectangle's left and top edges. The right margin is
        /// width minus the right edge, and the bottom margin is height minus the bottom edge; for
        /// example, width 2000 with a right edge of 1950 gives a right margin of 50.
        /// </summary>
        public bool SetPropValue(RipForms eForm)
        {
            bool bRetVal = false;
            List<RipConfigForm> lstForms = GetForms();

            string strForm = "";
            if (RipXmlSchema.FindNameFromEnum(ref strForm, eForm))
            {
                foreach (RipConfigForm ripCustomForm in lstForms)
                {
                    if (strForm == ripCustomForm.Value)
                    {
                        // The writes short-circuit in this order. If validation rejects one, the
                        // later ones are not attempted, the earlier ones stay written, and the
                        // method returns false.
                        if (SetPropValue(RipProps.CardLength, Convert.ToString(ripCustomForm.FormSize.Height)) &&
                            SetPropValue(RipProps.CardWidth, Convert.ToString(ripCustomForm.FormSize.Width)) &&
                            SetPropValue(RipProps.CardMarginLeft, Convert.ToString(ripCustomForm.ImageArea.Left)) &&
                            SetPropValue(RipProps.CardMarginTop, Convert.ToString(ripCustomForm.ImageArea.Top)) &&
                            SetPropValue(RipProps.CardMarginRight, Convert.ToString(ripCustomForm.FormSize.Width - ripCustomForm.ImageArea.Right)) &&
                            SetPropValue(RipProps.CardMarginBottom, Convert.ToString(ripCustomForm.FormSize.Height - ripCustomForm.ImageArea.Bottom)))
                        {
                            bRetVal = true;
                        }
                        
                        // Only the first form with this name is tried, whether or not its writes
                        // succeed.
                        break;
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Reads the stored input-hopper string and maps it to an enum through RipXmlSchema. eInput
        /// is set to FirstAvailable first, and the method returns false if reading or mapping
        /// fails.
        /// </summary>
        public bool GetPropValue(ref RipInputHopper eInput)
        {
            bool bRetVal = true;
            eInput = RipInputHopper.FirstAvailable;
            string strInput = "";

            if (!GetPropValue(RipProps.CardInputHopper, ref strInput))
            {
                bRetVal = false;
            }
            else if (!RipXmlSchema.FindEnumFromName(ref eInput, strInput))
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        /// <summary>
        /// Maps the enum to its stored name and writes it through SetPropValue, so the name must
        /// also pass the property's case-insensitive valid_values check.
        /// </summary>
        public bool SetPropValue(RipInputHopper eInput)
        {
            bool bRetVal = false;
            string strInput = "";

            if (RipXmlSchema.FindNameFromEnum(ref strInput, eInput) && 
                SetPropValue(RipProps.CardInputHopper, strInput))
            {
                bRetVal = true;
            }

            return bRetVal;
        }

        /// <summary>
        /// Same read-then-map steps as the hopper getter, for ImgClrResinDither, starting from
        /// Graphics.
        /// </summary>
        public bool GetPropValue(ref RipResinDither eDither)
        {
            bool bRetVal = true;
            eDither = RipResinDither.Graphics;
            string strDither = "";

            if (!GetPropValue(RipProps.ImgClrResinDither, ref strDither))
            {
                bRetVal = false;
            }
            else if (!RipXmlSchema.FindEnumFromName(ref eDither, strDither))
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        /// <summary>
        /// Same name-then-write steps as the hopper setter, for ImgClrResinDither.
        /// </summary>
        public bool SetPropValue(RipResinDither eDither)
        {
            bool bRetVal = false;
            string strDither = "";

            if (RipXmlSchema.FindNameFromEnum(ref strDither, eDither) &&
                SetPropValue(RipProps.ImgClrResinDither, strDither))
            {
                bRetVal = true;
            }

            return bRetVal;
        }

        /// <summary>
        /// Same read-then-map steps for the CardType property, starting from LAST_CARDNAME.
        /// </summary>
        public bool GetPropValue(ref RipCardType eCardType)
        {
            bool bRetVal = true;
            eCardType = RipCardType.LAST_CARDNAME;
            string strCardType = "";

            if (!GetPropValue(RipProps.CardType, ref strCardType))
            {
                bRetVal = false;
            }
            else if (!RipXmlSchema.FindEnumFromName(ref eCardType, strCardType))
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        /// <summary>
        /// Same name-then-write steps for CardType; the name must appear in that property's
        /// valid_values when a list exists.
        /// </summary>
        public bool SetPropValue(RipCardType eCardType)
        {
            bool bRetVal = false;
            string strCardType = "";

            if (RipXmlSchema.FindNameFromEnum(ref strCardType, eCardType) &&
                SetPropValue(RipProps.CardType, strCardType))
            {
                bRetVal = true;
            }

            return bRetVal;
        }

        /// <summary>
        /// Same read-then-map steps for ImgClrColorMatch, starting from LAST_COLORMATCH.
        /// </summary>
        public bool GetPropValue(ref RipColorMatch eColorMatch)
        {
            bool bRetVal = true;
            eColorMatch = RipColorMatch.LAST_COLORMATCH;
            string strColorMatch = "";

            if (!GetPropValue(RipProps.ImgClrColorMatch, ref strColorMatch))
            {
                bRetVal = false;
            }
            else if (!RipXmlSchema.FindEnumFromName(ref eColorMatch, strColorMatch))
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        /// <summary>
        /// Same name-then-write steps for ImgClrColorMatch.
        /// </summary>
        public bool SetPropValue(RipColorMatch eColorMatch)
        {
            bool bRetVal = false;
            string strColorMatch = "";

            if (RipXmlSchema.FindNameFromEnum(ref strColorMatch, eColorMatch) &&
                SetPropValue(RipProps.ImgClrColorMatch, strColorMatch))
            {
                bRetVal = true;
            }

            return bRetVal;
        }

        /// <summary>
        /// Copies the property's min and max strings into the ref arguments, each only when
        /// present, and leaves an absent bound's argument unchanged. Returns false only when a
        /// model is loaded but the property is not found; read errors are caught and the method
        /// still returns true.
        /// </summary>
        public bool GetMinMax(RipProps eProp, ref string min, ref string max)
        {
            bool bRetVal = true;
            PrinterModel.propType xmlProp = null;

            if (_model != null)
            {
                xmlProp = FindProperty(eProp);
                if (xmlProp == null)
                {
                    bRetVal = false;
                }
                else
                {
                    try
                    {
                        if (xmlProp.value2.First.min.Exists())
                        {
                            min = xmlProp.value2.First.min.Value;
                        }

                        if (xmlProp.value2.First.max.Exists())
                        {
                            max = xmlProp.value2.First.max.Value;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Copies the property's default_value into strValue only when one exists. Returns false
        /// only when a model is loaded but the property is not found.
        /// </summary>
        public bool GetDefaultValue(RipProps eProp, ref string strValue)
        {
            bool bRetVal = true;
            PrinterModel.propType xmlProp = null;

            if (_model != null)
            {
                xmlProp = FindProperty(eProp);
                if (xmlProp == null)
                {
                    bRetVal = false;
                }
                else
                {
                    try
                    {
                        if (xmlProp.value2.First.default_value.Exists())
                        {
                            strValue = xmlProp.value2.First.default_value.Value;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Looks up a value by raw category and property names instead of RipProps, matching
        /// case-sensitively. Only the first category with the given name is searched; if the
        /// property is not in it, the search stops and returns false.
        /// </summary>
        public bool GetPropValue(string strCategory, string strProperty, ref string strValue)
        {
            bool bRetVal = false;

            if (_model != null)
            {
                try
                {
                    PrinterModel.propertiesType properties = _model.properties.First;
                    foreach (PrinterModel.categoryType category in properties.category)
                    {
                        if (strCategory == category.name.Value)
                        {
                            foreach (PrinterModel.propType prop in category.prop)
                            {
                                if (strProperty == prop.name.Value)
                                {
                                    strValue = prop.value2.First.Value;
                                    bRetVal = true;
                                    break;
                                }
                            }

                            break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Reads the text of the property's first value element. Returns false when no model is
        /// loaded, the property is unknown, or reading the value throws.
        /// </summary>
        public bool GetPropValue(RipProps eProp, ref string strValue)
        {
            bool bRetVal = false;
            PrinterModel.propType xmlProp = null;

            if (_model != null)
            {
                xmlProp = FindProperty(eProp);
                if (xmlProp != null)
                {
                    try
                    {
                        strValue = xmlProp.value2.First.Value;
                        bRetVal = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Stores strValue only when the property exists and ValidatePropValue accepts it. The text
        /// is stored exactly as passed, not in the case of the valid value it matched.
        /// </summary>
        public bool SetPropValue(RipProps eProp, string strValue)
        {
            bool bRetVal = false;
            PrinterModel.propType xmlProp = null;

            if (_model != null)
            {
                xmlProp = FindProperty(eProp);

                if (xmlProp != null && ValidatePropValue(xmlProp, ref strValue))
                {
                    try
                    {
                        xmlProp.value2.First.Value = strValue;
                        bRetVal = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Checks strValue against the property's declared type. For xs_string it must equal one of
        /// the valid_values, ignoring case; with no list, any text passes. For xs_bool, xs_double,
        /// xs_int and xs_unsignedInt, the matching TypeConverter must accept the text, and when
        /// both min and max exist the value must lie within them, inclusive. Any other type name,
        /// and any exception, gives false.
        /// </summary>
        bool ValidatePropValue(PrinterModel.propType xmlProp, ref string strValue)
        {
            bool bRetVal = false;

            try
            {
                if ("xs_string" == xmlProp.value2.First.type2.Value)
                {
                    if (!xmlProp.valid_values.Exists)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        PrinterModel.valid_valuesType valid_values = xmlProp.valid_values.First;
                        foreach (PrinterModel.valueType value in valid_values.value2)
                        {
                            if (String.Equals(strValue, value.Value, StringComparison.OrdinalIgnoreCase))
                            {
                                bRetVal = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    TypeConverter converter = null;
                    switch (xmlProp.value2.First.type2.Value)
                    {
                        case "xs_bool":
                            converter = TypeDescriptor.GetConverter(typeof(bool));
                            break;

                        case "xs_double":
                            converter = TypeDescriptor.GetConverter(typeof(double));
                            break;

                        case "xs_int":
                            converter = TypeDescriptor.GetConverter(typeof(int));
                            break;

                        case "xs_unsignedInt":
                            converter = TypeDescriptor.GetConverter(typeof(uint));
                            break;
                    }

                    if (converter != null)
                    {
                        // bRetVal takes the converter's verdict first. The range test runs only
                        // when that verdict is true and both bounds exist, so a single bound is
                        // not enforced. For example, xs_int with min 0 and max 100 accepts "100"
                        // but rejects "150" at the decimal comparison.
                        if ((bRetVal = converter.IsValid(strValue)) &&
                            xmlProp.value2.First.min.Exists() && xmlProp.value2.First.max.Exists())
                        {
                            decimal min = Convert.ToDecimal(xmlProp.value2.First.min.Value);
                            decimal max = Convert.ToDecimal(xmlProp.value2.First.max.Value);
                            decimal value = Convert.ToDecimal(strValue);

                            if (value < min || value > max)
                                bRetVal = false;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return bRetVal;
        }

        /// <summary>
        /// Maps eProp to a category and property name through RipXmlSchema.FindPropSchema and
        /// returns that prop element of the loaded model. Returns null when there is no model, no
        /// mapping, no match, or a read throws. Only the first category with the mapped name is
        /// searched.
        /// </summary>
        PrinterModel.propType FindProperty(RipProps eProp)
        {
            PrinterModel.propType xmlProp = null;
            string strCategory = "";
            string strProp = "";

            if (_model != null && RipXmlSchema.FindPropSchema(eProp, ref strCategory, ref strProp))
            {
                try
                {
                    PrinterModel.propertiesType properties = _model.properties.First;
                    foreach (PrinterModel.categoryType category in properties.category)
                    {
                        if (strCategory == category.name.Value)
                        {
                            foreach (PrinterModel.propType prop in category.prop)
                            {
                                if (strProp == prop.name.Value)
                                {
                                    xmlProp = prop;
                                    break;
                                }
                            }

                            break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return xmlProp;
        }
    }
}
