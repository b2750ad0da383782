/*
 * Loads a campaign data file the user picks and merges its XML contents into the form's in-memory
 * collections of color schemes, units, range circles, lines, labels and areas. The menu handler
 * picks the file and passes its path to readDataFile. readDataFile loads the document, counts the
 * elements of each kind and processes only one kind, trying units, then unit waypoints, lines,
 * labels and areas in that order. Each element is matched to an existing item by its GUID text: a
 * match is updated in place, otherwise a new object is built and appended. Any exception ends the
 * load with a message box, and the form is repainted whether the load succeeded or not.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Xml;

namespace Zalvatec
{
    public partial class frmMain : Form
    {
        #region New Data File Handling
        /// <summary>
        /// Does nothing unless a campaign is loaded, because the start folder is built from
        /// campaign.shortName. A new dialog replaces openFileDialogMain on every click, so no
        /// folder or selection carries over from an earlier use. For a campaign whose shortName is
        /// "alpha", the dialog opens at campaignPath followed by \campaigns\alpha\. Only one file
        /// can be picked. On OK its path goes to readDataFile, and the form is invalidated so the
        /// merged items are drawn.
        /// </summary>
        private void loadDatafileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (campaign != null)
            {
                openFileDialogMain = new OpenFileDialog();
                openFileDialogMain.InitialDirectory = campaignPath + "\\campaigns\\" + campaign.shortName + "\\";
                // The text before the bar is shown to the user, and the semicolon-separated
                // patterns after it filter the listing. The extension does not choose how the file
                // is read: readDataFile decides from the element names it finds inside the file.
                openFileDialogMain.Filter = "Data files (*.units;*.waypoints;*.labels;*.lines;*.areas)|*.units;*.waypoints;*.labels;*.lines;*.areas";
                openFileDialogMain.Multiselect = false;
                if (openFileDialogMain.ShowDialog() == DialogResult.OK)
                {
                    readDataFile(openFileDialogMain.FileName);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Reads the XML file at filename and merges one kind of item into the form's collections.
        /// Each field is read as text, with a fallback when its element is missing, and is then
        /// converted with Convert, Color.FromArgb, Enum.Parse or new Guid. A failed conversion
        /// throws to the single catch, which reports the message. Items merged before the failure
        /// stay in their collections; nothing is rolled back.
        /// </summary>
        private void readDataFile(string filename)
        {
            // Text buffers for the values read from each XML node. They are reassigned from the
            // XML or from a fallback for every node before they are used.
            string unitName = "";
            string unitForceName = "";
            string unitEchelonName = "";
            string unitEchelonSymbol = "";
            string unitSXCoord = "";
            string unitSYCoord = "";
            string unitForeLayer = "";
            string unitBackLayer = "";
            string unitSymbolName = "";
            string unitSymbolSet = "";
            string unitTransparent = "";
            string unitGUID = "";
            string unitHQ = "";
            string areaID = "";
            List<string> colSubs = null;
            Unit tmpu = null;
            string subGUID = "";

            string waySXCoord = "";
            string waySYCoord = "";
            string waySpeed = "";

            // Set again for every unit from the unittransparent text, before the unit is built or
            // updated.
            bool useTransparent = true;
            Waypoint tmpway = null;

            string labelID = "";
            string labelText = "";
            string labelXcoord = "";
            string labelYcoord = "";
            string labelFontName = "";
            string labelFontStyle = "";
            string labelFontSize = "";
            string labelFontColor = "";
            string labelBox = "";
            string labelBoxBorder = "";
            string labelBoxTransparent = "";
            string labelBoxColor = "";
            
            Label tmpLabel = null;

            string lineID = "";
            string lineColor = "";
            string lineDashStyle = "";
            string lineWidth = "";
            string lineIsArrow = "";
            string lineDrawnAtZoom = "";

            string coordX = "";
            string coordY = "";

            Line tmpLine = null;
            Point tmpCoord;

            string areaType = "";
            string areaFillStyle = "";
            string areaBorder = "";
            string areaColor = "";
            string areaCoordX = "";
            string areaCoordY = "";
            string areaWidth = "";
            string areaHeight = "";
            string areaHatchStyle = "";
            string polyX = "";
            string polyY = "";
            Area tmpArea = null;

            string colorSchemeName = "";
            string colorSchemeTransaprency = "";
            string colorSchemeForeColor = "";
            string colorSchemeBackColor = "";
            string colorSchemeGUID = "";

            ColorScheme tmpColorScheme = null;

            string circleType = "";
            string circleFillStyle = "";
            string circleBorder = "";
            string circleColor = "";
            string circleCoordX = "";
            string circleCoordY = "";
            string circleWidth = "";
            string circleHeight = "";
            string circleHatchStyle = "";
            string circleRange = "";
            string circleTransparent = "";

            string unitRangeCircleType = "";
            string unitRangeCircleFillStyle = "";
            string unitRangeCircleBorder = "";
            string unitRangeCircleColor = "";
            string unitRangeCircleCoordX = "";
            string unitRangeCircleCoordY = "";
            string unitRangeCircleWidth = "";
            string unitRangeCircleHeight = "";
            string unitRangeCircleHatchStyle = "";
            string UnitRangeCircleRange = "";
            string unitRangeCircleTransparent = "";

            Circle tmpCircle = null;

            // The document is discarded in the finally block once its contents have been merged
            // into the collections.
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, the loader does not fetch any external DTD or entity that the file
            // refers to, so only the file at filename itself is read.
            xmlDoc.XmlResolver = null;
            // Shared flag for every lookup below, reset before each search. For units, lines,
            // labels and areas, true means an existing item matched. For color schemes and range
            // circles, the meaning is reversed: true means no duplicate was found and the new item
            // should be added.
            bool found = false;

            try
            {
                // A missing file or malformed XML throws here and goes straight to the catch,
                // before any collection is touched.
                xmlDoc.Load(filename);
                // GetElementsByTagName matches exact element names at any depth in the document.
                // "unitwaypoint" and "rangecircle" therefore do not match "waypoint" or
                // "unitrangecircle" elements. The counts of these lists decide which single branch
                // below runs.
                XmlNodeList nl = xmlDoc.GetElementsByTagName("unit");
                XmlNodeList nlU = xmlDoc.GetElementsByTagName("unitwaypoint");
                XmlNodeList nlL = xmlDoc.GetElementsByTagName("line");
                XmlNodeList nlB = xmlDoc.GetElementsByTagName("label");
                XmlNodeList nlA = xmlDoc.GetElementsByTagName("area");
                XmlNodeList nlRC = xmlDoc.GetElementsByTagName("rangecircle");
                XmlNodeList nlCS = xmlDoc.GetElementsByTagName("colorscheme");

                #region colorscheme

                // If the file has any unit element, only this branch runs. Any line, label, area
                // or unitwaypoint elements in the same file are not read.
                if (nl.Count > 0)
                {
                    // Color schemes are read only inside the unit branch. A file with color
                    // schemes but no unit element loads none of them.
                    if (nlCS.Count > 0)
                    {

                        foreach (XmlNode nod in nlCS)
                        {
                            XmlElement elm = (XmlElement)nod;
                            // Missing colors fall back to the ARGB integers of black (-16777216)
                            // and white (-1). Color.FromArgb turns these back into opaque black
                            // and opaque white.
                            colorSchemeName = (elm.SelectSingleNode("colorschemename") != null) ? elm.SelectSingleNode("colorschemename").InnerText : "unknown";
                            colorSchemeTransaprency = (elm.SelectSingleNode("colorschemetransaprency") != null) ? elm.SelectSingleNode("colorschemetransaprency").InnerText : "false";
                            colorSchemeForeColor = (elm.SelectSingleNode("colorschemeforegroundcolorvalue") != null) ? elm.SelectSingleNode("colorschemeforegroundcolorvalue").InnerText : Color.Black.ToArgb().ToString();
                            colorSchemeBackColor = (elm.SelectSingleNode("colorschemebackgroundcolorvalue") != null) ? elm.SelectSingleNode("colorschemebackgroundcolorvalue").InnerText : Color.White.ToArgb().ToString();
                            // When colorschemeguid is missing, the empty string reaches new Guid
                            // below, which throws a FormatException. The catch then reports the
                            // error and the rest of the file is skipped.
                            colorSchemeGUID = (elm.SelectSingleNode("colorschemeguid") != null) ? elm.SelectSingleNode("colorschemeguid").InnerText : "";

                            // Convert.ToBoolean accepts "true" or "false" in any letter case and
                            // throws on other text. Convert.ToInt32 parses the signed decimal ARGB
                            // value, for example "-16777216".
                            tmpColorScheme = new ColorScheme(colorSchemeName, Convert.ToBoolean(colorSchemeTransaprency), Convert.ToInt32(colorSchemeForeColor), Convert.ToInt32(colorSchemeBackColor), new Guid(colorSchemeGUID));

                            found = true;

                            // If a scheme with the same guid is already loaded, it is kept
                            // unchanged and the copy from the file is dropped.
                            foreach (ColorScheme colItem in colColorShceme)
                            {
                                if (colItem.guid.Equals(tmpColorScheme.guid))
                                {
                                    found = false; break;
                                }
                            }

                            if (found) colColorShceme.Add(tmpColorScheme);
                        }
                    }
                #endregion colorscheme

                    #region unit

                    // Each unit element either updates the unit with the same GUID text or becomes
                    // a new unit. Its range circles are then attached to that unit.
                    foreach (XmlNode nod in nl)
                    {
                        found = false;

                        XmlElement elm = (XmlElement)nod;
                        // Called on the element, GetElementsByTagName also searches nested
                        // descendants, not just direct children.
                        XmlNodeList nlUwayp = elm.GetElementsByTagName("waypoint");
                        XmlNodeList nlUSubs = elm.GetElementsByTagName("subshq");
                        XmlNodeList nlRange = elm.GetElementsByTagName("unitrangecircle");

                        // SelectSingleNode with a bare name selects the first direct child of that
                        // name. A missing child gives null, and the fallback text after the colon
                        // is used instead.
                        unitName = (elm.SelectSingleNode("unitname") != null) ? elm.SelectSingleNode("unitname").InnerText : "";
                        unitForceName = (elm.SelectSingleNode("unitforce") != null) ? elm.SelectSingleNode("unitforce").InnerText : "";
                        unitSXCoord = (elm.SelectSingleNode("unitxcoordinate") != null) ? elm.SelectSingleNode("unitxcoordinate").InnerText : "0";
                        unitSYCoord = (elm.SelectSingleNode("unitycoordinate") != null) ? elm.SelectSingleNode("unitycoordinate").InnerText : "0";
                        unitEchelonName = (elm.SelectSingleNode("unitechelonname") != null) ? elm.SelectSingleNode("unitechelonname").InnerText : "(none)";
                        unitEchelonSymbol = (elm.SelectSingleNode("unitechelonsymbol") != null) ? elm.SelectSingleNode("unitechelonsymbol").InnerText : "";
                        // When the unit has no symbol name, it falls back to the error image
                        // resource name in this literal.
                        unitSymbolName = (elm.SelectSingleNode("unitsymbolname") != null) ? elm.SelectSingleNode("unitsymbolname").InnerText : "Zalvatec.Resources.system.error.gif";
                        unitSymbolSet = (elm.SelectSingleNode("unitsymbolset") != null) ? elm.SelectSingleNode("unitsymbolset").InnerText : "nato";
                        unitBackLayer = (elm.SelectSingleNode("unitbackgroundcolorvalue") != null) ? elm.SelectSingleNode("unitbackgroundcolorvalue").InnerText : Color.White.ToArgb().ToString();
                        unitForeLayer = (elm.SelectSingleNode("unitforegroundcolorvalue") != null) ? elm.SelectSingleNode("unitforegroundcolorvalue").InnerText : Color.Black.ToArgb().ToString();
                        unitTransparent = (elm.SelectSingleNode("unittransparent") != null) ? elm.SelectSingleNode("unittransparent").InnerText : "no";
                        unitGUID = (elm.SelectSingleNode("unitguid") != null) ? elm.SelectSingleNode("unitguid").InnerText : "";
                        unitHQ = (elm.SelectSingleNode("unithq") != null) ? elm.SelectSingleNode("unithq").InnerText : "";
                        areaID = (elm.SelectSingleNode("unitareaid") != null) ? elm.SelectSingleNode("unitareaid").InnerText : "";

                        // Only the exact text "no" turns transparency off. A missing element also
                        // falls back to "no", so it gives false. Any other text, such as "No",
                        // "false" or "yes", gives true.
                        if (unitTransparent == "no")
                            useTransparent = false;
                        else
                            useTransparent = true;

                        // Guid.ToString() gives the lowercase hyphenated form, so the file text
                        // must match it exactly. A GUID written in uppercase or in braces finds no
                        // match and creates a second unit. When nothing matches, tmpu is left
                        // holding the last unit in the list, but the else branch replaces it.
                        foreach (Unit item in colUnits)
                        {
                            tmpu = item;
                            if (tmpu.guid.ToString() == unitGUID)
                            {
                                found = true;
                                tmpu = item;
                                break;
                            }
                        }
                        if (found)
                        {
                            // Updates the matched unit in place from the file. Its waypoints are
                            // cleared and reloaded, while its subs and range circles are kept and
                            // only added to.
                            tmpu.unitName = unitName;
                            tmpu.force = unitForceName;
                            tmpu.coord = new Point(Convert.ToInt32(unitSXCoord), Convert.ToInt32(unitSYCoord));
                            // tmpPoint is reset to the new coord so that both hold the same
                            // position after the load.
                            tmpu.tmpPoint = tmpu.coord;
                            // Both colors are stored in the file as signed ARGB integers. FromArgb
                            // unpacks them, including the alpha byte.
                            tmpu.colorBack = System.Drawing.Color.FromArgb(Convert.ToInt32(unitBackLayer));
                            tmpu.colorFore = System.Drawing.Color.FromArgb(Convert.ToInt32(unitForeLayer));
                            tmpu.symbolName = unitSymbolName;
                            tmpu.echelonName = unitEchelonName;
                            tmpu.echelon = unitEchelonSymbol;
                            tmpu.transparency = useTransparent;
                            tmpu.symbolSet = unitSymbolSet;
                            // Clearing first makes the file's waypoint list replace the old route
                            // instead of extending it.
                            tmpu.colWaypoints.Clear();
                            // UpdateSymbol receives the symbol name and echelon symbol just read
                            // from the file.
                            tmpu.UpdateSymbol(unitSymbolName, unitEchelonSymbol);
                            tmpu.hq = unitHQ;
                            tmpu.areaID = areaID;
      
                            if (nlUSubs.Count > 0)
                            {
                                foreach (XmlNode navU in nlUSubs)
                                {
                                    XmlElement elmU = (XmlElement)navU;
                                    subGUID = (elmU != null) ? elmU.InnerText : "";
                                    // Subordinate GUIDs are stored as strings and appended to the
                                    // unit's existing subs list, unless it holds them already.
                                    if (!tmpu.subs.Contains(subGUID)) tmpu.subs.Add(subGUID);
                                }
                            }

                            // Each waypoint defaults to position 0,0 and speed 1 when its x, y or
                            // speed child is missing.
                            if (nlUwayp.Count > 0)
                            {
                                foreach (XmlNode navU in nlUwayp)
                                {
                                    XmlElement elmU = (XmlElement)navU;
                                    waySXCoord = (elmU.SelectSingleNode("x") != null) ? elmU.SelectSingleNode("x").InnerText : "0";
                                    waySYCoord = (elmU.SelectSingleNode("y") != null) ? elmU.SelectSingleNode("y").InnerText : "0";
                                    waySpeed = (elmU.SelectSingleNode("speed") != null) ? elmU.SelectSingleNode("speed").InnerText : "1";
                                    waySpeed = waySpeed.Replace(",", ".");
                                    tmpway = new Waypoint(Convert.ToInt32(waySXCoord), Convert.ToInt32(waySYCoord), Convert.ToDouble(waySpeed, myCIintl));
                                    tmpu.colWaypoints.Add(tmpway);
                                }
                            }
                        }
                        else
                        {
                            // A new unit gets its colors as raw ARGB integers, foreground before
                            // background. The guid is assigned afterwards.
                            tmpu = new Unit(unitName, unitForceName, new Point(Convert.ToInt32(unitSXCoord), Convert.ToInt32(unitSYCoord)), unitSymbolName, useTransparent, unitSymbolSet, Convert.ToInt32(unitForeLayer), Convert.ToInt32(unitBackLayer), unitEchelonSymbol, unitEchelonName);
                            // An empty unitguid throws here. The unit has not been added to
                            // colUnits yet, so it is lost, and the catch ends the load.
                            tmpu.guid = new Guid(unitGUID);
                            tmpu.hq = unitHQ;
                            tmpu.areaID = areaID;

                            if (nlUSubs.Count > 0)
                            {
                                foreach (XmlNode navU in nlUSubs)
                                {
                                    XmlElement elmU = (XmlElement)navU;
                                    subGUID = (elmU != null) ? elmU.InnerText : "";
                                    // This list starts from the new unit, so no duplicate check is
                                    // made. A subshq GUID repeated in the file is added twice.
                                    tmpu.subs.Add(subGUID);
                                }
                            }

                            if (nlUwayp.Count > 0)
                            {
                                foreach (XmlNode navU in nlUwayp)
                                {
                                    XmlElement elmU = (XmlElement)navU;
                                    waySXCoord = (elmU.SelectSingleNode("x") != null) ? elmU.SelectSingleNode("x").InnerText : "0";
                                    waySYCoord = (elmU.SelectSingleNode("y") != null) ? elmU.SelectSingleNode("y").InnerText : "0";
                                    waySpeed = (elmU.SelectSingleNode("speed") != null) ? elmU.SelectSingleNode("speed").InnerText : "1";
                                    waySpeed = waySpeed.Replace(",", ".");
                                    tmpway = new Waypoint(Convert.ToInt32(waySXCoord), Convert.ToInt32(waySYCoord), Convert.ToDouble(waySpeed, myCIintl));
                                    tmpu.colWaypoints.Add(tmpway);
                                }
                            }
                            // The unit is added only after its subs and waypoints are filled. If a
                            // waypoint fails to convert, the unit never reaches colUnits.
                            colUnits.Add(tmpu);
                        }

                        // tmpu is now either the updated unit or the one just added, so its range
                        // circles attach to that unit in both cases.
                        if (nlRange.Count > 0)
                        {
                            foreach (XmlNode navC in nlRange)
                            {
                                XmlElement elmC = (XmlElement)navC;

                                unitRangeCircleType = (elmC.SelectSingleNode("unitrangecircletype") != null) ? elmC.SelectSingleNode("unitrangecircletype").InnerText : "unknown";
                                unitRangeCircleFillStyle = (elmC.SelectSingleNode("unitrangecirclefillstyle") != null) ? elmC.SelectSingleNode("unitrangecirclefillstyle").InnerText : "solid";
                                unitRangeCircleHatchStyle = (elmC.SelectSingleNode("unitrangecirclehatchstyle") != null) ? elmC.SelectSingleNode("unitrangecirclehatchstyle").InnerText : "Horizontal";
                                unitRangeCircleBorder = (elmC.SelectSingleNode("unitrangecircleborder") != null) ? elmC.SelectSingleNode("unitrangecircleborder").InnerText : "False";
                                unitRangeCircleColor = (elmC.SelectSingleNode("unitrangecirclecolor") != null) ? elmC.SelectSingleNode("unitrangecirclecolor").InnerText : Color.Black.ToArgb().ToString();
                                unitRangeCircleTransparent = (elmC.SelectSingleNode("unitrangecircletransparency") != null) ? elmC.SelectSingleNode("unitrangecircletransparency").InnerText : "255";
                                UnitRangeCircleRange = (elmC.SelectSingleNode("unitrangecirclerange") != null) ? elmC.SelectSingleNode("unitrangecirclerange").InnerText : "1000";
                                unitRangeCircleCoordX = (elmC.SelectSingleNode("unitrangecirclecoordx") != null) ? elmC.SelectSingleNode("unitrangecirclecoordx").InnerText : "0";
                                unitRangeCircleCoordY = (elmC.SelectSingleNode("unitrangecirclecoordy") != null) ? elmC.SelectSingleNode("unitrangecirclecoordy").InnerText : "0";
                                unitRangeCircleWidth = (elmC.SelectSingleNode("unitrangecirclewidth") != null) ? elmC.SelectSingleNode("unitrangecirclewidth").InnerText : "100";
                                unitRangeCircleHeight = (elmC.SelectSingleNode("unitrangecircleheight") != null) ? elmC.SelectSingleNode("unitrangecircleheight").InnerText : "100";

                                // Enum.Parse ignores letter case, so "horizontal" matches
                                // HatchStyle.Horizontal. An unknown name throws an
                                // ArgumentException. The transparency and range texts are parsed
                                // as plain integers, with fallbacks of 255 and 1000.
                                tmpCircle = new Circle(Color.FromArgb(Convert.ToInt32(unitRangeCircleColor)), unitRangeCircleType, unitRangeCircleFillStyle,
                                                    (HatchStyle)Enum.Parse(typeof(HatchStyle), unitRangeCircleHatchStyle, true),
                                                    Convert.ToBoolean(unitRangeCircleBorder), Convert.ToInt32(unitRangeCircleTransparent), Convert.ToInt32(UnitRangeCircleRange));
                                // Position and size are set after construction. They fall back to
                                // 0,0 and 100 by 100 when their elements are missing.
                                tmpCircle.Coord = new Point(Convert.ToInt32(unitRangeCircleCoordX), Convert.ToInt32(unitRangeCircleCoordY));
                                tmpCircle.Size = new Size(Convert.ToInt32(unitRangeCircleWidth), Convert.ToInt32(unitRangeCircleHeight));

                                // A circle is added only if the unit has none of the same Type.
                                // The unit's circle list is never cleared, so an existing circle
                                // of that type keeps its old values, and the file's version is
                                // dropped.
                                found = true;

                                foreach (Circle cir in tmpu.colUnitRangeCircles)
                                {
                                    if (cir.Type.Equals(unitRangeCircleType))
                                    {
                                        found = false;
                                        break;
                                    }
                                }

                                if (found)
                                    tmpu.colUnitRangeCircles.Add(tmpCircle);
                            }
                        }
                    }

                    // Range circles outside units go to the form-wide colRangeCircles list. They
                    // are still read only when the file also contains a unit element.
                    if (nlRC.Count > 0)
                    {
                        foreach (XmlNode navC in nlRC)
                        {
                            XmlElement elmC = (XmlElement)navC;

                            circleType = (elmC.SelectSingleNode("rangecircletype") != null) ? elmC.SelectSingleNode("rangecircletype").InnerText : "unknown";
                            circleFillStyle = (elmC.SelectSingleNode("rangecirclefillstyle") != null) ? elmC.SelectSingleNode("rangecirclefillstyle").InnerText : "solid";
                            circleHatchStyle = (elmC.SelectSingleNode("rangecirclehatchstyle") != null) ? elmC.SelectSingleNode("rangecirclehatchstyle").InnerText : "Horizontal";
                            circleBorder = (elmC.SelectSingleNode("rangecircleborder") != null) ? elmC.SelectSingleNode("rangecircleborder").InnerText : "False";
                            circleColor = (elmC.SelectSingleNode("rangecirclecolor") != null) ? elmC.SelectSingleNode("rangecirclecolor").InnerText : Color.Black.ToArgb().ToString();
                            circleTransparent = (elmC.SelectSingleNode("rangecircletransparency") != null) ? elmC.SelectSingleNode("rangecircletransparency").InnerText : "255";
                            circleRange = (elmC.SelectSingleNode("rangecirclerange") != null) ? elmC.SelectSingleNode("rangecirclerange").InnerText : "1000";
                            circleCoordX = (elmC.SelectSingleNode("rangecirclecoordx") != null) ? elmC.SelectSingleNode("rangecirclecoordx").InnerText : "0";
                            circleCoordY = (elmC.SelectSingleNode("rangecirclecoordy") != null) ? elmC.SelectSingleNode("rangecirclecoordy").InnerText : "0";
                            circleWidth = (elmC.SelectSingleNode("rangecirclewidth") != null) ? elmC.SelectSingleNode("rangecirclewidth").InnerText : "100";
                            circleHeight = (elmC.SelectSingleNode("rangecircleheight") != null) ? elmC.SelectSingleNode("rangecircleheight").InnerText : "100";

                            tmpCircle = new Circle(Color.FromArgb(Convert.ToInt32(circleColor)), circleType, circleFillStyle,
                                                (HatchStyle)Enum.Parse(typeof(HatchStyle), circleHatchStyle, true),
                                                Convert.ToBoolean(circleBorder), Convert.ToInt32(circleTransparent), Convert.ToInt32(circleRange));
                            tmpCircle.Coord = new Point(Convert.ToInt32(circleCoordX), Convert.ToInt32(circleCoordY));
                            tmpCircle.Size = new Size(Convert.ToInt32(circleWidth), Convert.ToInt32(circleHeight));

                            // Same rule as for unit circles: the first circle of each Type wins,
                            // and later ones, whether loaded or in the file, are skipped.
                            found = true;

                            foreach (Circle cir in colRangeCircles)
                            {
                                if (cir.Type.Equals(circleType))
                                {
                                    found = false;
                                    break;
                                }

                            }

                            if (found)
                                colRangeCircles.Add(tmpCircle);
                        }
                    }
                    #endregion unit
                }

                else if (nlU.Count > 0)
                {
                    // This branch only replaces the routes of units that are already loaded. A
                    // unitwaypoint whose GUID matches no unit is skipped silently, and no unit is
                    // created.
                    foreach (XmlNode nod in nlU)
                    {
                        found = false;
                        XmlElement elm = (XmlElement)nod;

                        // Only the GUID is read from this element. The unit's other properties are
                        // left as they are.
                        unitGUID = (elm.SelectSingleNode("unitguid") != null) ? elm.SelectSingleNode("unitguid").InnerText : "";

                        foreach (Unit item in colUnits)
                        {
                            tmpu = item;
                            if (tmpu.guid.ToString() == unitGUID)
                            {
                                found = true;
                                tmpu = item;
                                break;
                            }
                        }

                        if (found)
                        {
                            // The old route is cleared before the file's waypoints are added, so
                            // the unit ends with exactly the waypoints listed in the file.
                            tmpu.colWaypoints.Clear();

                            XmlNodeList nlUwayp = elm.GetElementsByTagName("waypoint");
                            foreach (XmlNode navU in nlUwayp)
                            {
                                XmlElement elmU = (XmlElement)navU;
                                waySXCoord = (elmU.SelectSingleNode("x") != null) ? elmU.SelectSingleNode("x").InnerText : "0";
                                waySYCoord = (elmU.SelectSingleNode("y") != null) ? elmU.SelectSingleNode("y").InnerText : "0";
                                waySpeed = (elmU.SelectSingleNode("speed") != null) ? elmU.SelectSingleNode("speed").InnerText : "1";
                                // Same comma-to-dot step as in the unit branch, so "0,75" is read
                                // as 0.75.
                                waySpeed = waySpeed.Replace(",", ".");
                                tmpway = new Waypoint(Convert.ToInt32(waySXCoord), Convert.ToInt32(waySYCoord), Convert.ToDouble(waySpeed, myCIintl));
                                tmpu.colWaypoints.Add(tmpway);
                            }
                        }
                    }
                }
                else if (nlL.Count > 0)
                {
                    // Each line element updates the line whose id text matches or becomes a new
                    // line. Coordinates come from its linecoord descendants in document order.
                    foreach (XmlNode nod in nlL)
                    {
                        found = false;

                        XmlElement elm = (XmlElement)nod;
                        XmlNodeList nlLcoord = elm.GetElementsByTagName("linecoord");

                        lineID = (elm.SelectSingleNode("lineid") != null) ? elm.SelectSingleNode("lineid").InnerText : "";
                        lineIsArrow = (elm.SelectSingleNode("lineisarrow") != null) ? elm.SelectSingleNode("lineisarrow").InnerText : "False";
                        // A missing zoom level falls back to 0, a missing width to 1 and a missing
                        // color to opaque black.
                        lineDrawnAtZoom = (elm.SelectSingleNode("linedrawnatzoom") != null) ? elm.SelectSingleNode("linedrawnatzoom").InnerText : "0";
                        lineColor = (elm.SelectSingleNode("linecolor") != null) ? elm.SelectSingleNode("linecolor").InnerText : Color.Black.ToArgb().ToString();
                        lineWidth = (elm.SelectSingleNode("linewidth") != null) ? elm.SelectSingleNode("linewidth").InnerText : "1";
                        lineDashStyle = (elm.SelectSingleNode("linedashstyle") != null) ? elm.SelectSingleNode("linedashstyle").InnerText : "Solid";
                        // The text names and the enum names that Line.WriteXml writes are mapped
                        // to DashStyle values. Any other text, including "Solid" or a misspelling,
                        // becomes Solid.
                        DashStyle tmpLineDashStyle;
                        switch (lineDashStyle)
                        {
                            case "Dash":
                                tmpLineDashStyle = DashStyle.Dash;
                                break;
                            case "DashDot":
                            case "Dash-Dot":
                                tmpLineDashStyle = DashStyle.DashDot;
                                break;
                            case "DashDotDot":
                            case "Dash-Dot-Dot":
                                tmpLineDashStyle = DashStyle.DashDotDot;
                                break;
                            case "Dot":
                                tmpLineDashStyle = DashStyle.Dot;
                                break;
                            default:
                                tmpLineDashStyle = DashStyle.Solid;
                                break;
                        }

                        // The same exact-text comparison as for units: the lowercase hyphenated
                        // Guid form must match lineid character for character.
                        foreach (Line row in colLines)
                        {
                            if (row.id.ToString() == lineID)
                            {
                                found = true;
                                tmpLine = row;
                                break;
                            }
                        }

                        if (found)
                        {
                            // The matched line keeps its id. Its style fields are overwritten, and
                            // its points are cleared and rebuilt from the file.
                            tmpLine.arrow = Convert.ToBoolean(lineIsArrow);
                            tmpLine.zoomDrawn = Convert.ToInt32(lineDrawnAtZoom);
                            tmpLine.color = System.Drawing.Color.FromArgb(Convert.ToInt32(lineColor));
                            tmpLine.dashStyle = tmpLineDashStyle;
                            tmpLine.width = Convert.ToInt32(lineWidth);
                            tmpLine.colCoords.Clear();

                            foreach (XmlNode navU in nlLcoord)
                            {
                                XmlElement elmU = (XmlElement)navU;
                                coordX = (elmU.SelectSingleNode("x") != null) ? elmU.SelectSingleNode("x").InnerText : "0";
                                coordY = (elmU.SelectSingleNode("y") != null) ? elmU.SelectSingleNode("y").InnerText : "0";

                                tmpLine.colCoords.Add(new Point(Convert.ToInt32(coordX), Convert.ToInt32(coordY)));
                            }
                        }
                        else
                        {
                            // The width and zoom texts must be whole numbers. A value such as
                            // "1.5" makes Convert.ToInt32 throw, and the catch ends the load.
                            tmpLine = new Line(System.Drawing.Color.FromArgb(Convert.ToInt32(lineColor)),
                                                Convert.ToInt32(lineWidth), tmpLineDashStyle,
                                                Convert.ToBoolean(lineIsArrow), Convert.ToInt32(lineDrawnAtZoom));
                            // A line without a lineid throws here and is not added.
                            tmpLine.id = new Guid(lineID);
                            if (nlLcoord.Count > 0)
                            {
                                foreach (XmlNode navU in nlLcoord)
                                {
                                    XmlElement elmU = (XmlElement)navU;
                                    coordX = (elmU.SelectSingleNode("x") != null) ? elmU.SelectSingleNode("x").InnerText : "0";
                                    coordY = (elmU.SelectSingleNode("y") != null) ? elmU.SelectSingleNode("y").InnerText : "0";

                                    tmpLine.colCoords.Add(new Point(Convert.ToInt32(coordX), Convert.ToInt32(coordY)));
                                }
                            }
                            // The line is added only after all of its points have converted.
                            colLines.Add(tmpLine);
                        }
                    }
                }
                else if (nlB.Count > 0)
                {
                    // Each label element updates the label whose ID text matches or creates a new
                    // one. The font is rebuilt from name, size and style on every load.
                    foreach (XmlNode nod in nlB)
                    {
                        found = false;
                        XmlElement elm = (XmlElement)nod;

                        // XPath names are case-sensitive, so only an element spelled exactly
                        // labelID supplies the ID. Any other spelling leaves it empty.
                        labelID = (elm.SelectSingleNode("labelID") != null) ? elm.SelectSingleNode("labelID").InnerText : "";
                        labelXcoord = (elm.SelectSingleNode("labelxcoordinate") != null) ? elm.SelectSingleNode("labelxcoordinate").InnerText : "0";
                        labelYcoord = (elm.SelectSingleNode("labelycoordinate") != null) ? elm.SelectSingleNode("labelycoordinate").InnerText : "0";
                        labelText = (elm.SelectSingleNode("labeltext") != null) ? elm.SelectSingleNode("labeltext").InnerText : "";

                        // Fallback font: Microsoft Sans Serif at size 8, regular, black text on a
                        // white box with border, not transparent.
                        labelFontName = (elm.SelectSingleNode("labelfontname") != null) ? elm.SelectSingleNode("labelfontname").InnerText : "Microsoft Sans Serif";
                        labelFontStyle = (elm.SelectSingleNode("labelfontstyle") != null) ? elm.SelectSingleNode("labelfontstyle").InnerText : "Regular";
                        labelFontSize = (elm.SelectSingleNode("labelfontsize") != null) ? elm.SelectSingleNode("labelfontsize").InnerText : "8";
                        labelFontColor = (elm.SelectSingleNode("labelfontcolor") != null) ? elm.SelectSingleNode("labelfontcolor").InnerText : Color.Black.ToArgb().ToString();
                        labelBoxColor = (elm.SelectSingleNode("labelboxcolor") != null) ? elm.SelectSingleNode("labelboxcolor").InnerText : Color.White.ToArgb().ToString();
                        labelBox = (elm.SelectSingleNode("labelbox") != null) ? elm.SelectSingleNode("labelbox").InnerText : "True";
                        labelBoxBorder = (elm.SelectSingleNode("labelboxborder") != null) ? elm.SelectSingleNode("labelboxborder").InnerText : "True";
                        labelBoxTransparent = (elm.SelectSingleNode("labelboxtransparent") != null) ? elm.SelectSingleNode("labelboxtransparent").InnerText : "False";

                        // The style text is scanned for each flag name and the matches are
                        // combined. "Bold, Italic" gives Bold | Italic. "Regular", or text with
                        // none of the names, stays Regular.
                        FontStyle tmpFontStyle = FontStyle.Regular;
                        if (labelFontStyle.Contains("Bold"))
                            tmpFontStyle = FontStyle.Bold;
                        if (labelFontStyle.Contains("Italic"))
                            tmpFontStyle = tmpFontStyle | FontStyle.Italic;
                        if (labelFontStyle.Contains("Strikeout"))
                            tmpFontStyle = tmpFontStyle | FontStyle.Strikeout;
                        if (labelFontStyle.Contains("Underline"))
                            tmpFontStyle = tmpFontStyle | FontStyle.Underline;

                        foreach (Label lab in colLabel)
                        {
                            if (labelID == lab.ID.ToString())
                            {
                                found = true;
                                tmpLabel = lab;
                                break;
                            }
                        }

                        labelFontSize = labelFontSize.Replace(",", ".");

                        if (found)
                        {
                            // The same font color text sets both the integer color and the Color
                            // fontColor, and the box color text sets both boxColor and
                            // boxBackColor, so each pair stays equal.
                            tmpLabel.text = labelText;
                            tmpLabel.color = Convert.ToInt32(labelFontColor);
                            tmpLabel.coord = new Point(Convert.ToInt32(labelXcoord), Convert.ToInt32(labelYcoord));
                            tmpLabel.font = new Font(labelFontName, (float)Convert.ToDouble(labelFontSize, myCIintl), tmpFontStyle);
                            tmpLabel.fontColor = Color.FromArgb(Convert.ToInt32(labelFontColor));
                            tmpLabel.box = Convert.ToBoolean(labelBox);
                            tmpLabel.border = Convert.ToBoolean(labelBoxBorder);
                            tmpLabel.tranparent = Convert.ToBoolean(labelBoxTransparent);
                            tmpLabel.boxColor = Convert.ToInt32(labelBoxColor);
                            tmpLabel.boxBackColor = Color.FromArgb(Convert.ToInt32(labelBoxColor));
                        }
                        else
                        {
                            // The constructor takes the font and box colors as ARGB integers and
                            // the font as a new Font built from the parsed values.
                            tmpLabel = new Label(labelText, Convert.ToInt32(labelFontColor),
                                                new Point(Convert.ToInt32(labelXcoord), Convert.ToInt32(labelYcoord)),
                                                new Font(labelFontName, (float)Convert.ToDouble(labelFontSize, myCIintl), tmpFontStyle),
                                                Convert.ToBoolean(labelBox), Convert.ToBoolean(labelBoxBorder),
                                                Convert.ToBoolean(labelBoxTransparent), Convert.ToInt32(labelBoxColor));
                            // The ID is set after construction. An empty labelID throws here,
                            // before the label is added.
                            tmpLabel.ID = new Guid(labelID);
                            colLabel.Add(tmpLabel);
                        }
                    }
                }
                else if (nlA.Count > 0)
                {
                    // Each area element updates the area whose id text matches or creates a new
                    // one. Polygon points come from its areapolygoncoord descendants.
                    foreach (XmlNode nod in nlA)
                    {
                        found = false;
                        XmlElement elm = (XmlElement)nod;
                        XmlNodeList nlApoly = elm.GetElementsByTagName("areapolygoncoord");

                        // areaID is the same local the unit branch uses for unitareaid. Only one
                        // branch runs per file, so the values never mix.
                        areaID = (elm.SelectSingleNode("areaid") != null) ? elm.SelectSingleNode("areaid").InnerText : "";
                        areaType = (elm.SelectSingleNode("areatype") != null) ? elm.SelectSingleNode("areatype").InnerText : "rectangle";
                        areaFillStyle = (elm.SelectSingleNode("areafillstyle") != null) ? elm.SelectSingleNode("areafillstyle").InnerText : "solid";
                        areaBorder = (elm.SelectSingleNode("areaborder") != null) ? elm.SelectSingleNode("areaborder").InnerText : "False";
                        areaColor = (elm.SelectSingleNode("areacolor") != null) ? elm.SelectSingleNode("areacolor").InnerText : Color.Black.ToArgb().ToString();
                        areaCoordX = (elm.SelectSingleNode("areacoordx") != null) ? elm.SelectSingleNode("areacoordx").InnerText : "0";
                        areaCoordY = (elm.SelectSingleNode("areacoordy") != null) ? elm.SelectSingleNode("areacoordy").InnerText : "0";
                        areaWidth = (elm.SelectSingleNode("areawidth") != null) ? elm.SelectSingleNode("areawidth").InnerText : "100";
                        areaHeight = (elm.SelectSingleNode("areaheight") != null) ? elm.SelectSingleNode("areaheight").InnerText : "100";
                        areaHatchStyle = (elm.SelectSingleNode("areahatchstyle") != null) ? elm.SelectSingleNode("areahatchstyle").InnerText : "Horizontal";

                        // Exact-text match against the lowercase hyphenated form of each area's
                        // id.
                        foreach (Area ary in colAreas)
                        {
                            if (areaID == ary.id.ToString())
                            {
                                found = true;
                                tmpArea = ary;
                                break;
                            }
                        }

                        if (found)
                        {
                            // The matched area is overwritten field by field. Its polygon points
                            // are cleared and rebuilt, so an area with no areapolygoncoord
                            // children ends up with an empty point list.
                            tmpArea.coord = new Point(Convert.ToInt32(areaCoordX), Convert.ToInt32(areaCoordY));
                            tmpArea.size = new Size(Convert.ToInt32(areaWidth), Convert.ToInt32(areaHeight));
                            tmpArea.foregroundColor = Color.FromArgb(Convert.ToInt32(areaColor));
                            tmpArea.type = areaType;
                            tmpArea.fillStyle = areaFillStyle;
                            // Case-insensitive parse, as for circles; an unknown hatch name throws
                            // and ends the load.
                            tmpArea.hatchStyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), areaHatchStyle, true);
                            tmpArea.border = Convert.ToBoolean(areaBorder);
                            tmpArea.colCoords.Clear();

                            if (nlApoly.Count > 0)
                            {
                                foreach (XmlNode navC in nlApoly)
                                {
                                    XmlElement elmC = (XmlElement)navC;
                                    polyX = (elmC.SelectSingleNode("x") != null) ? elmC.SelectSingleNode("x").InnerText : "0";
                                    polyY = (elmC.SelectSingleNode("y") != null) ? elmC.SelectSingleNode("y").InnerText : "0";

                                    tmpArea.colCoords.Add(new Point(Convert.ToInt32(polyX), Convert.ToInt32(polyY)));
                                }
                            }
                        }
                        else
                        {
                            // The constructor takes the color, type, fill style, hatch style and
                            // border flag. The id, position and size are then set separately.
                            tmpArea = new Area(Color.FromArgb(Convert.ToInt32(areaColor)),
                                                areaType, areaFillStyle,
                                                (HatchStyle)Enum.Parse(typeof(HatchStyle), areaHatchStyle, true),
                                                Convert.ToBoolean(areaBorder));
                            // An empty areaid throws here, so the area is neither filled nor
                            // added.
                            tmpArea.id = new Guid(areaID);
                            tmpArea.coord = new Point(Convert.ToInt32(areaCoordX), Convert.ToInt32(areaCoordY));
                            tmpArea.size = new Size(Convert.ToInt32(areaWidth), Convert.ToInt32(areaHeight));

                            if (nlApoly.Count > 0)
                            {
                                foreach (XmlNode navC in nlApoly)
                                {
                                    XmlElement elmC = (XmlElement)navC;
                                    polyX = (elmC.SelectSingleNode("x") != null) ? elmC.SelectSingleNode("x").InnerText : "0";
                                    polyY = (elmC.SelectSingleNode("y") != null) ? elmC.SelectSingleNode("y").InnerText : "0";

                                    tmpArea.colCoords.Add(new Point(Convert.ToInt32(polyX), Convert.ToInt32(polyY)));
                                }
                            }

                            // Appended only after all of its polygon points have converted.
                            colAreas.Add(tmpArea);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Reports the first failure: a missing file, malformed XML, an empty GUID or a
                // value that will not convert. Items merged before the failure remain loaded.
                MessageBox.Show("Unable to load data file.\nError message was: \n" + e.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs after success or failure. The document reference is released, and the form
                // is repainted so that any items merged so far are drawn.
                xmlDoc = null;
                this.Invalidate();
            }
        }
        #endregion loadUnits
    }
}
