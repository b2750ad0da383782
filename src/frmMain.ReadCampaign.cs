/*
 * Loads a campaign saved as XML into the form's state, then provides the menu handlers that turn
 * the map tools on and off. readXmlDoc reads the campaign header first. It then finds the map
 * bitmap and applies the grid scale to mainMap. Next it reads the colour schemes, because units
 * look a scheme up by guid in colColorShceme. After that come units with their waypoints, range
 * circles, attributes and subordinate ids, followed by labels, lines, areas, free range circles
 * and global attributes, each appended to the form's collections. Any exception ends the load in
 * the catch, which resets the map, the campaign and four of the collections. Most tool handlers
 * read their flag, call resetAllTools, and then set their own flag, check mark and status text.
 */
using System; using System.Collections.Generic; using System.ComponentModel; using System.Drawing; using System.Windows.Forms; using System.Xml; using System.Reflection;
using System.Drawing.Drawing2D; using System.Drawing.Imaging; using System.IO; using System.Diagnostics; using System.Runtime.InteropServices; using System.Globalization;
namespace Zalvatec
{
    partial class frmMain
    {
        /// <summary>
        /// Appends every item it reads to the form's existing collections and clears none of them
        /// on success. Each element's text is read first and converted afterwards, so a value the
        /// Convert or Guid calls reject throws and aborts the whole load rather than skipping that
        /// item.
        /// </summary>
        private void readXmlDoc(String filename)
        {
            // Working strings are declared once and reused by every loop. Each field is assigned
            // on every pass, from the element or from its default, so no value carries over from
            // the previous item.
            String campaigntitle = "", campaignshortname="", campaignmapname="", campaigndatetime="";
            String mappixprkm="", mapkmprgrid="", mapgridstartcoordpointx="", mapgridstartcoordpointy="", mapgridset="";
            String mapstartxcoord="", mapstartycoord="";
            List<String> colForces=null;
            Unit u = null;
            String unitname="", unitforce="", unitxc="", unity="", unitbgcolor="", unitfgcolor="",unittransparent ="", unitechelonname="";
            String unitechelonsymbol="", unitereationalsorsymbol="", unitguid="", unitcustomgraphic="", unitcustomsizemod="", unitcolorschemeid="";
            String unithq="", unitareaid="";
            bool unitevaluated = true;
            Waypoint wp = null;
            String wpX="",wpY="",wpStartDT="",wpEndDT="",wpSpeed="",wpPrevX="",wpPrevY="";
            Label l = null;
            String lID="", lX="", lY="", lText="", lFontName="", lFontStyle="", lFontSize="", lFontColor="", lBoxColor="";
            String lBox ="", lBorder="", lTransparent="";
            Line li = null;
            String liID="", liArrow="", liDrawnAtZoom="", liColor="", liWidth="", liStyle="";
            String arID="", arType="", arFillStyle="", arBorder="", arColor="", arX="", arY="", arWidth="", arHeight="";
            String arHatchstyle = "", arUseAOBox = "", arAngle = "";
            Area ar = null;
            Circle c = null;
            String rcType = "", rcFillStyle = "", rcHatchStyle = "", rcBorder = "", rcColor = "", rcTransparency = "", rcRange = "", rcX = "", rcY = "";
            String rcWidth = "", rcHeight= "";
            Attribute a = null;
            String attName = "", attValue = "";
            ColorScheme cs = null;
            String schemeName="", transparency="",fg="",bg="",guid = "";
            // Starts true and is cleared after the first missing custom-graphic-folder warning, so
            // that message appears at most once per load.
            bool reorder = true;                // Zalvatec v0.0.1.1

            XmlDocument doc = new XmlDocument();
            // With no resolver, the document's external entities and DTDs are not fetched while
            // loading.
            doc.XmlResolver = null;
            // Declared outside the try so the catch can tell a failed Load (still null) from a
            // file that loaded but has no campaigndata element.
            XmlNodeList nodes = null;
            try
            {
                // A missing file or malformed XML throws here; nodes is then still null, so the
                // catch shows the generic error message.
                doc.Load(filename);
                //--------------------------------------------------------------------------
                // select the node by selecting all the campaigndata
                nodes = doc.GetElementsByTagName("campaigndata");
                // GetElementsByTagName matches names exactly and searches the whole document.
                // Because of this, "rangecircle" and "attribute" do not pick up the unit-owned
                // "unitrangecircle" and "unitattribute" elements.
                XmlNodeList mapNodes = doc.GetElementsByTagName("mapgriddata");
                XmlNodeList unitNodes = doc.GetElementsByTagName("unit");
                XmlNodeList labelNodes = doc.GetElementsByTagName("label");
                XmlNodeList lineNodes = doc.GetElementsByTagName("line");
                XmlNodeList polyAreaNodes = doc.GetElementsByTagName("area");
                XmlNodeList rangeCirclesNodes = doc.GetElementsByTagName("rangecircle");
                XmlNodeList attributeNodes = doc.GetElementsByTagName("attribute");
                XmlNodeList colorSchemeNodes = doc.GetElementsByTagName("colorscheme");

                // With no campaigndata element this is null, and the next call throws a
                // NullReferenceException. The catch then sees nodes.Count of 0 and reports the
                // file as not a campaign file.
                XmlElement campaignElement = (XmlElement)nodes[0];
                // A bare name in SelectSingleNode selects a direct child element with that name;
                // each missing child leaves its field empty.
                campaigntitle = campaignElement.SelectSingleNode("campaignfullname") != null ? campaignElement.SelectSingleNode("campaignfullname").InnerText : "";
                campaignshortname = campaignElement.SelectSingleNode("campaignshortname") != null ? campaignElement.SelectSingleNode("campaignshortname").InnerText : "";
                campaignmapname = campaignElement.SelectSingleNode("campaignmapname") != null ? campaignElement.SelectSingleNode("campaignmapname").InnerText : "";
                campaigndatetime = campaignElement.SelectSingleNode("campaigndatetime") != null ? campaignElement.SelectSingleNode("campaigndatetime").InnerText : "";
                // Searches all descendants of the campaign element. colForces stays null when no
                // campaignforce element exists.
                XmlNodeList forceNodes = campaignElement.GetElementsByTagName("campaignforce");
                if (forceNodes.Count > 0)
                {
                    colForces = new List<string>();
                    foreach (XmlNode elementNode in forceNodes)
                    {
                        colForces.Add(elementNode.InnerText);
                    }
                }
                // check if current date is between minimum and maximum date before accepting it.
                if (campaigndatetime == "" || (Convert.ToDateTime(campaigndatetime) <= DateTime.MinValue || Convert.ToDateTime(campaigndatetime) >= DateTime.MaxValue))
                {
                    MessageBox.Show("Date/time for campaign not sat, or outside date limit. Using today's date.\nYou can update it using the Edit -> Set current date/time menu.", "Zalvatec");
                    campaigndatetime = DateTime.Now.ToString();
                }
                if (campaigndatetime != "")
                {
                    // The simulation start picker gets the same date. A value outside the
                    // DateTimePicker's MinDate and MaxDate throws and ends the load in the catch.
                    campaign = new Campaign(campaigntitle, campaignshortname, colForces, campaignmapname, campaigndatetime);
                    ((DateTimePicker)simRunStart.Control).Value = Convert.ToDateTime(campaigndatetime);
                }
                else
                    campaign = new Campaign(campaigntitle, campaignshortname, colForces, campaignmapname);
                // The map is looked up beside the campaign file. For example, "C:\games\c1.xml"
                // with map name "map.jpg" gives "C:\games\map.jpg"; the backslashes are turned
                // into the platform separator before the bitmap is opened.
                FileInfo mapFile = new FileInfo(filename);
                String mapFullFilePath = mapFile.Directory + @"\" + campaignmapname;
                FileInfo file = new FileInfo(mapFullFilePath);
                if (file.Exists)
                    mainMap = new Map(new Bitmap(mapFullFilePath.Replace('\\', Path.DirectorySeparatorChar)));
                else
                {
                    // map file not found, so ask player to locate it manually
                    MessageBox.Show("Unable to locate map file. Please select the map file manually", "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Replaces the form's openFileDialogMain with a fresh dialog, started in the
                    // folder where the map was expected.
                    openFileDialogMain = new OpenFileDialog();
                    if (file.Directory != null)
                        openFileDialogMain.InitialDirectory = file.Directory.ToString();
                    // Only JPG, BMP and GIF files are offered.
                    openFileDialogMain.Filter = "JPG files (*.jpg)|*.jpg|BMP files (*.bmp)|*.bmp|GIF files (*.gif)|*.gif";
                    if (openFileDialogMain.ShowDialog() == DialogResult.OK)
                    {
                        mainMap = new Map(new Bitmap(openFileDialogMain.FileName));
                        // Only the chosen file's name, without its folder, is stored as the
                        // campaign's map name.
                        FileInfo fileinfo = new FileInfo(openFileDialogMain.FileName);      // make sure mapname is actual mapname like map.jpg
                        campaign.mapname = fileinfo.Name;
                    }
                    else
                    {
                        // Cancelling the dialog ends the load. The catch shows this exception's
                        // default message and resets the state.
                        throw new FileNotFoundException();
                    }
                }
                // Set before the grid data is parsed. If a later step throws, the catch sets it
                // back to false.
                mapLoaded = true;
                // Without a mapgriddata element, mainMap keeps the grid values its constructor
                // gave it. Missing children default to -1 pixels per km, 1 km per grid, a start
                // point of (-1,-1), grid not set, and start coordinates of 0.
                if (mapNodes.Count > 0)
                {
                    XmlElement mapDataElement = (XmlElement)mapNodes[0];
                    mappixprkm = mapDataElement.SelectSingleNode("mappixprkm")!= null ? mapDataElement.SelectSingleNode("mappixprkm").InnerText : "-1";
                    mapkmprgrid = mapDataElement.SelectSingleNode("mapkmprgrid")!= null ? mapDataElement.SelectSingleNode("mapkmprgrid").InnerText : "1";
                    mapgridstartcoordpointx = mapDataElement.SelectSingleNode("mapgridstartcoordpointx")!=null? mapDataElement.SelectSingleNode("mapgridstartcoordpointx").InnerText : "-1";
                    mapgridstartcoordpointy = mapDataElement.SelectSingleNode("mapgridstartcoordpointy")!=null?mapDataElement.SelectSingleNode("mapgridstartcoordpointy").InnerText : "-1";
                    mapgridset = mapDataElement.SelectSingleNode("mapgridset") != null ? mapDataElement.SelectSingleNode("mapgridset").InnerText : "False";
                    mapstartxcoord = mapDataElement.SelectSingleNode("mapstartxcoord") != null ? mapDataElement.SelectSingleNode("mapstartxcoord").InnerText : "0";
                    mapstartycoord = mapDataElement.SelectSingleNode("mapstartycoord") != null ? mapDataElement.SelectSingleNode("mapstartycoord").InnerText : "0";
                    // Convert.ToInt32 accepts whole numbers only, so text such as "12.5" throws
                    // and aborts the load.
                    mainMap.pixPrKm = Convert.ToInt32(mappixprkm);
                    mainMap.kmPrGrid = Convert.ToInt32(mapkmprgrid);
                    mainMap.startCoordPoint = new Point(Convert.ToInt32(mapgridstartcoordpointx), Convert.ToInt32(mapgridstartcoordpointy));
                    // Convert.ToBoolean accepts "True" or "False" in any case; any other text
                    // throws.
                    mainMap.mapGridset = Convert.ToBoolean(mapgridset);
                    mainMap.startXCoord = Convert.ToInt32(mapstartxcoord);
                    mainMap.startYCoord = Convert.ToInt32(mapstartycoord);
                }
                if (colorSchemeNodes.Count > 0)
                {
                    foreach (XmlNode element in colorSchemeNodes)
                    {
                        XmlElement colorScheme = (XmlElement)element;
                        schemeName = colorScheme.SelectSingleNode("colorschemename") != null ? colorScheme.SelectSingleNode("colorschemename").InnerText : "unknown";
                        // The tag is matched exactly as spelled here, so the file must use this
                        // same spelling for the value to be read.
                        transparency = colorScheme.SelectSingleNode("colorschemetransaprency") != null ? colorScheme.SelectSingleNode("colorschemetransaprency").InnerText : "false";
                        // Colours are stored as signed ARGB integers in decimal text. The default,
                        // Color.Black.ToArgb(), is -16777216, which is 0xFF000000.
                        fg = colorScheme.SelectSingleNode("colorschemeforegroundcolorvalue") != null ? colorScheme.SelectSingleNode("colorschemeforegroundcolorvalue").InnerText : Color.Black.ToArgb().ToString();
                        bg = colorScheme.SelectSingleNode("colorschemebackgroundcolorvalue") != null ? colorScheme.SelectSingleNode("colorschemebackgroundcolorvalue").InnerText : Color.White.ToArgb().ToString();
                        guid = colorScheme.SelectSingleNode("colorschemeguid") != null ? colorScheme.SelectSingleNode("colorschemeguid").InnerText : "";
                        // new Guid("") throws FormatException, so a scheme saved without a
                        // colorschemeguid aborts the whole load.
                        cs = new ColorScheme(schemeName, Convert.ToBoolean(transparency), Convert.ToInt32(fg), Convert.ToInt32(bg), new Guid(guid));
                        // Schemes must be in the list before the unit loop, which matches units to
                        // them by guid.
                        colColorShceme.Add(cs);
                    }
                }

                foreach (XmlNode element in unitNodes)
                {
                    XmlElement unitElement = (XmlElement) element;
                    // These searches cover all descendants of the unit element and collect its
                    // waypoints, range circles, attributes and subordinate ids.
                    XmlNodeList wpNodes = unitElement.GetElementsByTagName("waypoint");
                    XmlNodeList rcNodes = unitElement.GetElementsByTagName("unitrangecircle");
                    XmlNodeList attNodes = unitElement.GetElementsByTagName("unitattribute");
                    XmlNodeList subNodes = unitElement.GetElementsByTagName("subshq");
                    unitname = unitElement.SelectSingleNode("unitname") != null ? unitElement.SelectSingleNode("unitname").InnerText : "";
                    unitforce = unitElement.SelectSingleNode("unitforce") != null ? unitElement.SelectSingleNode("unitforce").InnerText : "";
                    unitxc = unitElement.SelectSingleNode("unitxcoordinate")!=null? unitElement.SelectSingleNode("unitxcoordinate").InnerText : "0";
                    unity = unitElement.SelectSingleNode("unitycoordinate")!=null? unitElement.SelectSingleNode("unitycoordinate").InnerText : "0";
                    unitechelonname = unitElement.SelectSingleNode("unitechelonname") != null ? unitElement.SelectSingleNode("unitechelonname").InnerText : "(none)";
                    unitechelonsymbol = unitElement.SelectSingleNode("unitechelonsymbol") != null ? unitElement.SelectSingleNode("unitechelonsymbol").InnerText : "";
                    // The default symbol is the embedded error icon's resource name, the same one
                    // used below when the custom graphic folder is missing.
                    unitcustomgraphic = unitElement.SelectSingleNode("unitsymbolname") != null ? unitElement.SelectSingleNode("unitsymbolname").InnerText : "Zalvatec.Resources.system.error.gif";
                    unitereationalsorsymbol = unitElement.SelectSingleNode("unitsymbolset") != null ? unitElement.SelectSingleNode("unitsymbolset").InnerText : "nato";
                    unitbgcolor = unitElement.SelectSingleNode("unitbackgroundcolorvalue") != null ? unitElement.SelectSingleNode("unitbackgroundcolorvalue").InnerText : Color.White.ToArgb().ToString();
                    unitfgcolor = unitElement.SelectSingleNode("unitforegroundcolorvalue") != null ? unitElement.SelectSingleNode("unitforegroundcolorvalue").InnerText : Color.Black.ToArgb().ToString();
                    unittransparent = unitElement.SelectSingleNode("unittransparent") != null ? unitElement.SelectSingleNode("unittransparent").InnerText : "no";
                    unitguid = unitElement.SelectSingleNode("unitguid") != null ? unitElement.SelectSingleNode("unitguid").InnerText : "";
                    unitcolorschemeid = unitElement.SelectSingleNode("unitcolorschemeid") != null ? unitElement.SelectSingleNode("unitcolorschemeid").InnerText : "";
                    unitcustomsizemod = unitElement.SelectSingleNode("customunitsizemod") != null ? unitElement.SelectSingleNode("customunitsizemod").InnerText : "1";
                    unithq = unitElement.SelectSingleNode("unithq") != null ? unitElement.SelectSingleNode("unithq").InnerText : "";
                    unitareaid = unitElement.SelectSingleNode("unitareaid") != null ? unitElement.SelectSingleNode("unitareaid").InnerText : "";
                    // Only the exact text "no" gives false; any other value, including "" or "No",
                    // gives true. The result is passed to the Unit constructor.
                    if (unittransparent == "no")
                        unitevaluated = false;
                    else
                        unitevaluated = true;
                    // if unit uses custom graphic, make sure custom graphic directory exists
                    if ( unitereationalsorsymbol == "custom" && !Directory.Exists(campaignPath + @"\campaigns\" + campaign.shortName  + @"\custom graphic") )
                    { 
                        // The warning shows once, but every unit whose symbol set is "custom"
                        // still falls back to the error icon with the nato set while the folder is
                        // missing.
                        if ( reorder)
                        {
                            MessageBox.Show("This file indicates that custom unit graphic is in use, but the folder 'custom graphic' is missing.\nSetting default error icon for all units with custom graphic.", "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            reorder = false;
                        }
                        unitcustomgraphic = "Zalvatec.Resources.system.error.gif";
                        unitereationalsorsymbol = "nato";
                    }
                    // Coordinates and colours must be integer text. The colours use the same
                    // signed ARGB form as the colour schemes.
                    u = new Unit(unitname, unitforce, new Point(Convert.ToInt32(unitxc), Convert.ToInt32(unity)), unitcustomgraphic, unitevaluated, unitereationalsorsymbol, Convert.ToInt32(unitfgcolor), Convert.ToInt32(unitbgcolor), unitechelonsymbol, unitechelonname);
                    // An empty or missing unitguid throws here and aborts the load.
                    u.guid = new Guid(unitguid);
                    u.hq = unithq;
                    // Normalised to a dot and parsed with myCIintl, as the speed and font size
                    // below.
                    u.CustomUnitSizeMod = Convert.ToDouble(unitcustomsizemod.Replace(",", "."), myCIintl);
                    u.areaID = unitareaid;
                    // load 'sub' units, ie other units with this HQ
                    if (subNodes.Count > 0)
                    {
                        // Each subshq text is stored as it stands in u.subs. Nothing checks that a
                        // unit with that id exists in the file.
                        foreach (XmlNode s in subNodes)
                        {
                            XmlElement subElement = (XmlElement)s;
                            guid = subElement != null ? subElement.InnerText : "";
                            u.subs.Add(guid);
                        }
                    }
                    // load waypoints if any
                    if (wpNodes.Count > 0)
                    {
                        // Waypoints are appended in document order, so their order in the file is
                        // their order in colWaypoints.
                        foreach (XmlNode wn in wpNodes)
                        {
                            XmlElement element1 = (XmlElement)wn;
                            wpX = element1.SelectSingleNode("x") != null ? element1.SelectSingleNode("x").InnerText : "0";
                            wpY = element1.SelectSingleNode("y") != null ? element1.SelectSingleNode("y").InnerText : "0";
                            wpPrevY = element1.SelectSingleNode("prevy") != null ? element1.SelectSingleNode("prevy").InnerText : "0";
                            wpPrevX = element1.SelectSingleNode("prevx") != null ? element1.SelectSingleNode("prevx").InnerText : "0";
                            // A missing start or end date becomes the time of loading.
                            wpStartDT = element1.SelectSingleNode("startdate") != null ? element1.SelectSingleNode("startdate").InnerText : DateTime.Now.ToString();
                            wpEndDT = element1.SelectSingleNode("enddate") != null ? element1.SelectSingleNode("enddate").InnerText : DateTime.Now.ToString();
                            wpSpeed = element1.SelectSingleNode("speed") != null ? element1.SelectSingleNode("speed").InnerText : "1";
                            // "2,5" and "2.5" both become "2.5" before being parsed with myCIintl.
                            // The dates on the next line use Convert.ToDateTime with the current
                            // culture instead.
                            wpSpeed = wpSpeed.Replace(",", ".");
                            wp = new Waypoint(Convert.ToInt32(wpX), Convert.ToInt32(wpY), Convert.ToInt32(wpPrevX), Convert.ToInt32(wpPrevY), Convert.ToDouble(wpSpeed, myCIintl), Convert.ToDateTime(wpStartDT), Convert.ToDateTime(wpEndDT));
                            u.colWaypoints.Add(wp);
                        }
                        // Set to 0 only when the unit has at least one waypoint. The
                        // delete-last-waypoint handler sets it to -1 once the list is empty.
                        u.movingTowardWaypoint = 0;
                    }
                    // load unit rangecircles
                    if (rcNodes.Count > 0)
                    {
                        foreach (XmlNode ra in rcNodes)
                        {
                            XmlElement element1 = (XmlElement)ra;
                            // The same fields as the free range circles below, with "unit" added
                            // before each tag name.
                            rcType = element1.SelectSingleNode("unitrangecircletype") != null ? element1.SelectSingleNode("unitrangecircletype").InnerText : "unknown";
                            rcFillStyle = element1.SelectSingleNode("unitrangecirclefillstyle") != null ? element1.SelectSingleNode("unitrangecirclefillstyle").InnerText : "solid";
                            // Enum.Parse ignores case here, so "horizontal" matches
                            // HatchStyle.Horizontal; a name that is not a HatchStyle member throws
                            // ArgumentException.
                            rcHatchStyle = element1.SelectSingleNode("unitrangecirclehatchstyle") != null ? element1.SelectSingleNode("unitrangecirclehatchstyle").InnerText : HatchStyle.Horizontal.ToString();
                            rcBorder = element1.SelectSingleNode("unitrangecircleborder") != null ? element1.SelectSingleNode("unitrangecircleborder").InnerText : "False";
                            rcColor = element1.SelectSingleNode("unitrangecirclecolor") != null ? element1.SelectSingleNode("unitrangecirclecolor").InnerText : Color.Black.ToArgb().ToString();
                            // The default transparency is 255 and the default range is 1000; both
                            // must be whole numbers.
                            rcTransparency = element1.SelectSingleNode("unitrangecircletransparency") != null ? element1.SelectSingleNode("unitrangecircletransparency").InnerText : "255";
                            rcRange = element1.SelectSingleNode("unitrangecirclerange") != null ? element1.SelectSingleNode("unitrangecirclerange").InnerText : "1000";
                            rcX = element1.SelectSingleNode("unitrangecirclecoordx") != null ? element1.SelectSingleNode("unitrangecirclecoordx").InnerText : "0";
                            rcY = element1.SelectSingleNode("unitrangecirclecoordy") != null ? element1.SelectSingleNode("unitrangecirclecoordy").InnerText : "0";
                            rcWidth = element1.SelectSingleNode("unitrangecirclewidth") != null ? element1.SelectSingleNode("unitrangecirclewidth").InnerText : "100";
                            rcHeight = element1.SelectSingleNode("unitrangecircleheight") != null ? element1.SelectSingleNode("unitrangecircleheight").InnerText : "100";
                            // Color.FromArgb unpacks the signed integer back into alpha, red,
                            // green and blue. The Circle's position and size are set after it is
                            // built.
                            c = new Circle(Color.FromArgb(Convert.ToInt32(rcColor)), rcType, rcFillStyle, (HatchStyle)Enum.Parse(typeof(HatchStyle), rcHatchStyle, true), Convert.ToBoolean(rcBorder), Convert.ToInt32(rcTransparency), Convert.ToInt32(rcRange));
                            c.Coord = new Point(Convert.ToInt32(rcX), Convert.ToInt32(rcY));
                            c.Size = new Size(Convert.ToInt32(rcWidth), Convert.ToInt32(rcHeight));
                            u.colUnitRangeCircles.Add(c);
                        }
                    }
                    // load unit attributes
                    if (attNodes.Count > 0)
                    {
                        foreach (XmlNode at in attNodes)
                        {
                            XmlElement attElement = (XmlElement)at;
                            attName = attElement.SelectSingleNode("unitattributename") != null ? attElement.SelectSingleNode("unitattributename").InnerText : "unknown";
                            attValue = attElement.SelectSingleNode("unitattributevalue") != null ? attElement.SelectSingleNode("unitattributevalue").InnerText : "unknown";
                            a = new Attribute(attName, attValue);
                            u.colUnitAttributes.Add(a);
                        }
                    }
                    // Guid.ToString() gives lowercase hyphenated text, and Equals here is ordinal.
                    // A stored id therefore matches only in that exact form. The first match is
                    // applied, and with no match no scheme is applied.
                    if (unitcolorschemeid != "")
                    {
                        foreach (ColorScheme cscheme in colColorShceme)
                        {
                            if (cscheme.guid.ToString().Equals(unitcolorschemeid))
                            {
                                u.UseColorScheme(cscheme);
                                break;
                            }
                        }
                    }
                    else
                    {
                        u.colorSchemeGuid = "";
                    }
                    
                    // The unit is added only after all its child lists are filled.
                    colUnits.Add(u);
                }
                foreach (XmlNode element in labelNodes)
                {
                    XmlElement labelElement = (XmlElement)element;
                    // An empty or missing labelID makes new Guid throw further down, which aborts
                    // the load.
                    lID = labelElement.SelectSingleNode("labelID") != null ? labelElement.SelectSingleNode("labelID").InnerText : "";
                    lX = labelElement.SelectSingleNode("labelxcoordinate") != null ? labelElement.SelectSingleNode("labelxcoordinate").InnerText : "0";
                    lY = labelElement.SelectSingleNode("labelycoordinate") != null ?labelElement.SelectSingleNode("labelycoordinate").InnerText : "0";
                    lText = labelElement.SelectSingleNode("labeltext") != null ?labelElement.SelectSingleNode("labeltext").InnerText : "";
                    lFontName = labelElement.SelectSingleNode("labelfontname") != null ?labelElement.SelectSingleNode("labelfontname").InnerText : "Microsoft Sans Serif";
                    lFontStyle = labelElement.SelectSingleNode("labelfontstyle") != null ?labelElement.SelectSingleNode("labelfontstyle").InnerText : FontStyle.Regular.ToString();
                    lFontSize = labelElement.SelectSingleNode("labelfontsize") != null ?labelElement.SelectSingleNode("labelfontsize").InnerText : "8";
                    lFontColor = labelElement.SelectSingleNode("labelfontcolor") != null ?labelElement.SelectSingleNode("labelfontcolor").InnerText : Color.Black.ToArgb().ToString();
                    lBoxColor = labelElement.SelectSingleNode("labelboxcolor") != null ?labelElement.SelectSingleNode("labelboxcolor").InnerText : Color.White.ToArgb().ToString();
                    lBox = labelElement.SelectSingleNode("labelbox") != null ?labelElement.SelectSingleNode("labelbox").InnerText : "True";
                    lBorder = labelElement.SelectSingleNode("labelboxborder") != null ?labelElement.SelectSingleNode("labelboxborder").InnerText : "True";
                    lTransparent = labelElement.SelectSingleNode("labelboxtransparent") != null ?labelElement.SelectSingleNode("labelboxtransparent").InnerText : "False";
                    // The style is rebuilt from its text form by substring checks. For example,
                    // "Bold, Italic" gives Bold | Italic, and text naming no known style stays
                    // Regular.
                    FontStyle fs = FontStyle.Regular;
                    if (lFontStyle.Contains(FontStyle.Bold.ToString()))
                        fs = FontStyle.Bold;
                    if (lFontStyle.Contains(FontStyle.Italic.ToString()))
                        fs |= FontStyle.Italic;
                    if (lFontStyle.Contains(FontStyle.Strikeout.ToString()))
                        fs |= FontStyle.Strikeout;
                    if (lFontStyle.Contains(FontStyle.Underline.ToString()))
                        fs |= FontStyle.Underline;
                    // "8,25" and "8.25" both become 8.25 points before the Font is created.
                    lFontSize = lFontSize.Replace(",", ".");
                    l = new Label(lText, Convert.ToInt32(lFontColor), new Point(Convert.ToInt32(lX), Convert.ToInt32(lY)), new Font(lFontName, (float)Convert.ToDouble(lFontSize, myCIintl), fs), Convert.ToBoolean(lBox), Convert.ToBoolean(lBorder), Convert.ToBoolean(lTransparent), Convert.ToInt32(lBoxColor));
                    l.ID = new Guid(lID);
                    colLabel.Add(l);
                }
                foreach (XmlNode element in lineNodes)
                {
                    XmlElement lineElement = (XmlElement)element;
                    // A line's points come from its linecoord children, in document order.
                    XmlNodeList lineCoordNodes = lineElement.GetElementsByTagName("linecoord");
                    liID = lineElement.SelectSingleNode("lineid") != null ? lineElement.SelectSingleNode("lineid").InnerText : "";
                    liArrow = lineElement.SelectSingleNode("lineisarrow") != null ? lineElement.SelectSingleNode("lineisarrow").InnerText : "False";
                    liDrawnAtZoom = lineElement.SelectSingleNode("linedrawnatzoom") != null ? lineElement.SelectSingleNode("linedrawnatzoom").InnerText : "0";
                    liColor = lineElement.SelectSingleNode("linecolor") != null ? lineElement.SelectSingleNode("linecolor").InnerText : Color.Black.ToArgb().ToString();
                    liWidth = lineElement.SelectSingleNode("linewidth") != null ? lineElement.SelectSingleNode("linewidth").InnerText : "1";
                    liStyle = lineElement.SelectSingleNode("linedashstyle") != null ? lineElement.SelectSingleNode("linedashstyle").InnerText : "Solid";
                    DashStyle dashStyle = DashStyle.Solid;
                    // These display names and the enum names that Line.WriteXml writes map to
                    // dash styles; "Solid" and any unrecognised text give a solid line.
                    switch ( liStyle )                                  // Zalvatec v0.0.1.1
                    {
                        case "Dash":
                            dashStyle = DashStyle.Dash;
                            break;
                        case "DashDot":
                        case "Dash-Dot":
                            dashStyle = DashStyle.DashDot;
                            break;
                        case "DashDotDot":
                        case "Dash-Dot-Dot":
                            dashStyle = DashStyle.DashDotDot;
                            break;
                        case "Dot":
                            dashStyle = DashStyle.Dot;
                            break;
                    }
                    // The colour is a signed ARGB integer, and the width and zoom level must be
                    // whole numbers. The id is set after construction.
                    li = new Line(Color.FromArgb(Convert.ToInt32(liColor)), Convert.ToInt32(liWidth), dashStyle, Convert.ToBoolean(liArrow), Convert.ToInt32(liDrawnAtZoom));
                    li.id = new Guid(liID);
                    if (lineCoordNodes.Count > 0)
                    {
                        foreach (XmlNode lcn in lineCoordNodes)
                        {
                            XmlElement dotElement = (XmlElement)lcn;
                            // wpX and wpY are reused here as plain point text; they hold no
                            // waypoint data at this point.
                            wpX = dotElement.SelectSingleNode("x") != null ? dotElement.SelectSingleNode("x").InnerText : "0";
                            wpY = dotElement.SelectSingleNode("y") != null ? dotElement.SelectSingleNode("y").InnerText : "0";
                            li.colCoords.Add(new Point(Convert.ToInt32(wpX), Convert.ToInt32(wpY)));
                        }
                    }
                    colLines.Add(li);
                }
                foreach (XmlNode element in polyAreaNodes)
                {
                    XmlElement areaElement = (XmlElement)element;
                    // Polygon nodes come from areapolygoncoord children. A rectangle area can have
                    // none and uses its coord and size fields.
                    XmlNodeList areaCoordNodes = areaElement.GetElementsByTagName("areapolygoncoord");
                    arID = areaElement.SelectSingleNode("areaid") != null ? areaElement.SelectSingleNode("areaid").InnerText : "";
                    arType = areaElement.SelectSingleNode("areatype") != null ? areaElement.SelectSingleNode("areatype").InnerText : "rectangle";
                    arFillStyle = areaElement.SelectSingleNode("areafillstyle") != null ? areaElement.SelectSingleNode("areafillstyle").InnerText : "solid";
                    arBorder = areaElement.SelectSingleNode("areaborder") != null ? areaElement.SelectSingleNode("areaborder").InnerText : "False";
                    arColor = areaElement.SelectSingleNode("areacolor") != null ? areaElement.SelectSingleNode("areacolor").InnerText : Color.Black.ToArgb().ToString();
                    arX = areaElement.SelectSingleNode("areacoordx") != null ? areaElement.SelectSingleNode("areacoordx").InnerText : "0";
                    arY = areaElement.SelectSingleNode("areacoordy") != null ? areaElement.SelectSingleNode("areacoordy").InnerText : "0";
                    arWidth = areaElement.SelectSingleNode("areawidth") != null ? areaElement.SelectSingleNode("areawidth").InnerText : "100";
                    arHeight = areaElement.SelectSingleNode("areaheight") != null ? areaElement.SelectSingleNode("areaheight").InnerText : "100";
                    arHatchstyle = areaElement.SelectSingleNode("areahatchstyle") != null ? areaElement.SelectSingleNode("areahatchstyle").InnerText : HatchStyle.Horizontal.ToString();
                    arUseAOBox = areaElement.SelectSingleNode("aoarea") != null ? areaElement.SelectSingleNode("aoarea").InnerText : "False";
                    // The angle must be whole-number text; "12.5" throws FormatException.
                    arAngle = areaElement.SelectSingleNode("angle") != null ? areaElement.SelectSingleNode("angle").InnerText : "0";
                    // The constructor takes only the colour, type, fill, hatch and border. The id,
                    // position, size, angle and aoArea are assigned afterwards from the parsed
                    // text.
                    ar = new Area(Color.FromArgb(Convert.ToInt32(arColor)), arType, arFillStyle, (HatchStyle)Enum.Parse(typeof(HatchStyle), arHatchstyle, true), Convert.ToBoolean(arBorder));
                    ar.id = new Guid(arID);
                    ar.coord = new Point(Convert.ToInt32(arX), Convert.ToInt32(arY));
                    ar.size = new Size(Convert.ToInt32(arWidth), Convert.ToInt32(arHeight));
                    ar.angle = Convert.ToInt32(arAngle);
                    ar.aoArea = Convert.ToBoolean(arUseAOBox);
                    if (areaCoordNodes.Count > 0)
                    {
                        foreach (XmlNode areaNode in areaCoordNodes)
                        {
                            XmlElement dotElement = (XmlElement)areaNode;
                            wpX = dotElement.SelectSingleNode("x") != null ? dotElement.SelectSingleNode("x").InnerText : "0";
                            wpY = dotElement.SelectSingleNode("y") != null ? dotElement.SelectSingleNode("y").InnerText : "0";
                            ar.colCoords.Add(new Point(Convert.ToInt32(wpX), Convert.ToInt32(wpY)));
                        }
                    }
                    colAreas.Add(ar);
                }
                // any rangecircles outside units
                foreach (XmlNode ra in rangeCirclesNodes)
                {
                    XmlElement element1 = (XmlElement)ra;
                    rcType = element1.SelectSingleNode("rangecircletype")!=null? element1.SelectSingleNode("rangecircletype").InnerText : "unknown";
                    rcFillStyle = element1.SelectSingleNode("rangecirclefillstyle")!=null? element1.SelectSingleNode("rangecirclefillstyle").InnerText : "solid";
                    rcHatchStyle = element1.SelectSingleNode("rangecirclehatchstyle")!=null? element1.SelectSingleNode("rangecirclehatchstyle").InnerText : HatchStyle.Horizontal.ToString();
                    rcBorder = element1.SelectSingleNode("rangecircleborder")!=null? element1.SelectSingleNode("rangecircleborder").InnerText : "False";
                    rcColor = element1.SelectSingleNode("rangecirclecolor")!=null? element1.SelectSingleNode("rangecirclecolor").InnerText : Color.Black.ToArgb().ToString();
                    rcTransparency = element1.SelectSingleNode("rangecircletransparency")!=null? element1.SelectSingleNode("rangecircletransparency").InnerText : "255";
                    rcRange = element1.SelectSingleNode("rangecirclerange")!=null? element1.SelectSingleNode("rangecirclerange").InnerText : "1000";
                    rcX = element1.SelectSingleNode("rangecirclecoordx")!=null? element1.SelectSingleNode("rangecirclecoordx").InnerText : "0";
                    rcY = element1.SelectSingleNode("rangecirclecoordy")!=null? element1.SelectSingleNode("rangecirclecoordy").InnerText : "0";
                    rcWidth = element1.SelectSingleNode("rangecirclewidth")!=null? element1.SelectSingleNode("rangecirclewidth").InnerText : "100";
                    rcHeight = element1.SelectSingleNode("rangecircleheight")!=null? element1.SelectSingleNode("rangecircleheight").InnerText : "100";
                    c = new Circle(Color.FromArgb(Convert.ToInt32(rcColor)),rcType,rcFillStyle, (HatchStyle)Enum.Parse(typeof(HatchStyle), rcHatchStyle, true),Convert.ToBoolean(rcBorder),Convert.ToInt32(rcTransparency),Convert.ToInt32(rcRange));
                    c.Coord = new Point(Convert.ToInt32(rcX),Convert.ToInt32(rcY));
                    c.Size = new Size(Convert.ToInt32(rcWidth),Convert.ToInt32(rcHeight)); 
                    colRangeCircles.Add(c);
                }
                // load attributes set outside the map
                if (attributeNodes.Count > 0)
                {
                    // Only elements named exactly "attribute" are read here. Unit attributes use
                    // "unitattribute" and were handled in the unit loop.
                    foreach (XmlNode at in attributeNodes)
                    {
                        XmlElement attElement = (XmlElement)at;
                        attName = attElement.SelectSingleNode("attributename") != null ? attElement.SelectSingleNode("attributename").InnerText : "unknown";
                        attValue = attElement.SelectSingleNode("attributevalue") != null ? attElement.SelectSingleNode("attributevalue").InnerText : "unknown";
                        a = new Attribute(attName, attValue);
                        colAttributes.Add(a);
                    }
                }
                // Menus are enabled only when every step above has succeeded.
                EnableMenues();
            }
            catch (Exception ex)
            {
                // nodes is null when Load itself failed, so that case falls to the generic message
                // that includes the exception text.
                if (nodes != null && nodes.Count < 1)
                    MessageBox.Show("This does not seem to be a valid campaign file.\nAre you sure you tried to load the correct file?", "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                    MessageBox.Show("Unable to create a campaign from the XML file.\nError message was: \n" + ex.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // Only the map, the campaign and these four lists are reset. Range circles, global
                // attributes and colour schemes added before the failure stay in their
                // collections.
                mainMap = null;
                campaign = null;
                colUnits = new List<Unit>();
                colLabel = new List<Label>();
                colLines = new List<Line>();
                colAreas = new List<Area>();
                mapLoaded = false;
            }
            finally
            {
                // Runs after both success and failure and drops the reference to the parsed
                // document.
                doc = null;
            }
        }
        /// <summary>
        /// Removes the final waypoint of the selected unit and redraws the form. When the list
        /// becomes empty, movingTowardWaypoint goes back to -1, the opposite of the 0 set on load.
        /// </summary>
        private void deleteLastWaypointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentUnit != null)
            {
                currentUnit.colWaypoints.Remove(currentUnit.colWaypoints[currentUnit.colWaypoints.Count - 1]);
                if (currentUnit.colWaypoints.Count <= 0)
                {
                    currentUnit.movingTowardWaypoint = -1;
                }
                Invalidate();
            }
        }
        private void rangefinderPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing happens without a map or before the grid scale is set.
            if (mainMap != null && mainMap.mapGridset)
            {
                // The collected path and both distance totals are cleared on every toggle, whether
                // the tool is being turned on or off.
                rangefinderPath = !rangefinderPath;
                rangefinderPathToolStripMenuItem.Checked = rangefinderPath;
                rangePathList.Clear();
                rangeAccu = 0;
                range = 0;
                if (rangefinderPath)
                {
                    // This handler clears only the listed tool flags itself and does not call
                    // resetAllTools, so other tool flags keep their values.
                    rangefinder = false; rangefinderToolStripMenuItem.Checked = false;
                    moveUnitWaypointsToolStripMenuItem.Checked = false; moveWaypoint = false;
                    editUnitWaypointSpeedToolStripMenuItem.Checked = false; editWaypoint = false;
                    deleteAreaToolStripMenuItem.Checked = false; deleteArea = false;
                    moveEntireAreaToolStripMenuItem.Checked = false; moveArea = false;
                    editPolyareaNodesToolStripMenuItem.Checked = false; editPolyAreaNode = false;
                    toolStripStatusLabelSelectedTool.Text = "Range finder path.";
                    toolStripStatusLabelSelectedTool.Visible = true;
                }
                else
                {
                    // With the tool turned off, no tool is shown.
                    toolStripStatusLabelSelectedTool.Visible = false;
                }

            }
        }
        /// <summary>
        /// Turns the range finder on or off; like the path tool it needs the grid scale. A drag on
        /// the map shows the distance.
        /// </summary>
        private void rangefinderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing happens without a map or before the grid scale is set.
            if (mainMap != null && mainMap.mapGridset)
            {
                // The new state is taken from the flag before resetAllTools runs, so the toggle
                // depends on the old value whatever the reset does to it.
                bool on = !rangefinder;
                resetAllTools();
                rangefinder = on;
                rangefinderToolStripMenuItem.Checked = on;
                toolStripStatusLabelSelectedTool.Text = "Range finder.";
                toolStripStatusLabelSelectedTool.Visible = on;
            }
        }

        // The line and area tools of the Tools menu: each turns its tool on or off with its check
        // mark and turns the other tools off.
        private void moveLineToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // moveLineStart is set together with moveLine, so the tool starts at its first step
            // whenever it is turned on.
            bool on = !moveLine;
            resetAllTools();
            moveLine = on;
            moveLineStart = on;
            moveLineToolStripMenuItem1.Checked = on;
            // The text is set even when the tool turns off, but the label is then hidden.
            toolStripStatusLabelSelectedTool.Text = "Move line point.";
            toolStripStatusLabelSelectedTool.Visible = on;
        }

        private void deleteLineSegmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool on = !deleteLine;
            resetAllTools();
            deleteLine = on;
            deleteLineSegmentToolStripMenuItem.Checked = on;
            toolStripStatusLabelSelectedTool.Text = "Delete line.";
            toolStripStatusLabelSelectedTool.Visible = on;
        }

        private void deleteAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool on = !deleteArea;
            resetAllTools();
            deleteArea = on;
            deleteAreaToolStripMenuItem.Checked = on;
            toolStripStatusLabelSelectedTool.Text = "Delete area.";
            toolStripStatusLabelSelectedTool.Visible = on;
        }

        private void editPolyareaNodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool on = !editPolyAreaNode;
            resetAllTools();
            editPolyAreaNode = on;
            // The polygon node editor also sets moveLineStart, the same start flag the move-line
            // tool uses.
            moveLineStart = on;
            editPolyareaNodesToolStripMenuItem.Checked = on;
            toolStripStatusLabelSelectedTool.Text = "Move polygon area node.";
            toolStripStatusLabelSelectedTool.Visible = on;
        }

        private void moveEntireAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool on = !moveArea;
            resetAllTools();
            moveArea = on;
            moveEntireAreaToolStripMenuItem.Checked = on;
            toolStripStatusLabelSelectedTool.Text = "Move area.";
            toolStripStatusLabelSelectedTool.Visible = on;
        }

        /// <summary>
        /// For developers: the map's grid and zoom state.
        /// </summary>
        private void debugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The values are shown only when a map is loaded; otherwise the click does nothing.
            if (mainMap != null)
                MessageBox.Show("Grid set: " + mainMap.mapGridset + "\nPixels per km: " + mainMap.pixPrKm + "\nKm per grid: " + mainMap.kmPrGrid +
                    "\nGrid start point: " + mainMap.startCoordPoint + "\nGrid start east/north: " + mainMap.startXCoord + "/" + mainMap.startYCoord +
                    "\nZoom level: " + mainMap.zoomLevel + "\nSource rectangle: " + mainMap.srcRect, "Zalvatec");
        }
    }
}
