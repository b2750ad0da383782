/*
 * Runs the main map window. It holds the map, the drawn objects and the flags for whichever map
 * tool is active, and paints them all in one pass. Many collections and the current selection are
 * public statics, so the dialogs and map classes can reach them without a reference to the form.
 * Load reads the preferences and lays out the map rectangle and scrollbars, and closing the form
 * writes the preferences back. Zooming asks the map for new scroll ranges, the scrollbars push
 * their values back into the map, and each change invalidates the form so Paint redraws the map
 * with labels, areas, lines, units and the rangefinder path on top.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// The Main form. This is the start form of application ZalvaTec.
	/// This screen represent the Map and here are the actions possible to do in the ZalvaTec
	/// like: zoom-in, zoom-out, erase waypoints, move units, create units and much more.
	/// </summary>
	
	public partial class frmMain : System.Windows.Forms.Form
	{
		#region Variables
		public static string areaType;
		public static string areaFillStyle;

		// Shared with the dialogs and the map classes, which read them as frmMain.X.
		public static Map mainMap;
		public static Campaign campaign;
		// frmCreateCampaign creates campaigns\<short name> under the program's folder.
		public static string campaignPath = Application.StartupPath;
		/// <summary>
		/// Paint draws units in list order, so a unit later in the list is drawn over an earlier
		/// one at the same spot.
		/// </summary>
		public static List<Unit> colUnits = new List<Unit>();
		public static List<Circle> colRangeCircles = new List<Circle>();
		public static List<ColorScheme> colColorShceme = new List<ColorScheme>();
		public static List<Attribute> colAttributes = new List<Attribute>();
		public static Unit currentUnit;
		public static Area currentArea;
		public static Line currentLine;
		public static Label currentLabel;
		public static Waypoint currentWaypoint;
		public static bool placeNewUnit = false;
		public static bool drawAOArea = false;
		public static Area tmpAOArea;
		public static bool drawCoC = false;
		public static bool singleUnitCoC = false;
		public static string drawCoCForUnitGUID = "";
		public static bool simulatorRunning = false;
		public static bool viewRangeCircles = true;

		/// <summary>
		/// Labels, lines and areas are held by this form alone. Paint draws each list only while
		/// its matching menu item is checked.
		/// </summary>
		List<Label> colLabel = new List<Label>();
		List<Line> colLines = new List<Line>();
		List<Area> colAreas = new List<Area>();
		string zalvatecVersion = "0.0.1.1";
		/// <summary>
		/// Gates the AO rectangles drawn under units in Paint. The Areas menu item does not affect
		/// them, because they are drawn inside the units pass.
		/// </summary>
		bool viewAOArea = true;
		bool placeLabel = false;
		// The area and line tools; frmArea sets them while it stays open beside the map.
		public bool drawAreaStart = false;
		public bool drawAreaRectangle = false;
		public bool drawAreaEllipse = false;
		public bool drawAreaPolygon = false;
		bool drawLineStart = false;
		bool drawSingleLines = false;
		bool drawPolyLines = false;
		Color lineColor = Color.Black;
		float lineWidth = 1;
		System.Drawing.Drawing2D.DashStyle lineDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
		bool lineArrow = false;
		public Color areaColor = Color.Black;
		public System.Drawing.Drawing2D.HatchStyle areaHatchStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
		public bool areaBorder = false;

		/// <summary>
		/// The map's pixels per km, for the AO rectangles (Area.DrawOARect).
		/// </summary>
		public static int GetPixPrKm() {
			// Reads mainMap directly, so calling this before a map is set throws
			// NullReferenceException.
			return mainMap.pixPrKm;
		}
        
		public System.DateTime simStart = System.DateTime.Now;
		public System.DateTime simEnd = System.DateTime.Now;
		
		/// <summary>
		/// Zoom in stops once zoomLevel reaches this value. Levels go 0, 1, 2, 4, … 64, 128, which
		/// makes nine levels in all.
		/// </summary>
		const int maxZoom = 128;
		//the rectangle where we draw the image at
		Rectangle destRect;
		//mouse position on the whole map
		Point viewPoint;
		int Xdown;
		int Ydown;
		int oldX;
		int oldY;
		int oldAOX;
		int oldAOY;
        
		//the point of the mouse when the mouse button is clicked
		Point contextMenuPoint;
		/// <summary>
		/// The start point passed with rangePathList to mainMap.DrawPath when the rangefinder path
		/// is painted.
		/// </summary>
		Point startRangePoint;
        
		Pen tmpPen = null;
		Line tmpLine = null;
		Area tmpArea = null;
      
        
		//culture for latitude and longitude
		System.Globalization.CultureInfo myCIintl = new System.Globalization.CultureInfo("en-GB", false);

		//point to hold the initial tmpStart value: unit coordinate, label coordinate, line, area first point...
		Point lastPoint = new Point(-1, -1);
		Point orgStartPoint = new Point(-1, -1);
		Point prevWayPt = new Point(-1, -1);
		Point nextWayPt = new Point(-1, -1);
		Point linePt1 = new Point(-1, -1);
		
		//the list which hold the units which stacks visually on each other
		List<Unit> colStack = new List<Unit>();

		//context menu
		ContextMenu unitContextMenu = new ContextMenu();
		
		/// <summary>
		/// Gates all drawing in Paint. Until it is true, Paint draws nothing over the form's
		/// default background.
		/// </summary>
		bool mapLoaded = false;
		bool setFirstCoordPoint = false;
		bool setSecondCoordPoint = false;
		bool moveUnit = false;
		bool drawMapgrid = false;
		bool printGrid = true;
		bool mouseDown = false;
		bool mouseMoving = false;
		bool adjustMapGrid = false;
		bool addWaypoints = false;
		bool rangefinder = false;
		bool rangefinderStart = false;
		bool rangefinderPath = false;
		bool rangefinderPathStart = false;
		bool moveLabel = false;

		bool moveWaypoint = false;
		bool editWaypoint = false;
		
		bool drawTmpWaypointlines = false;
		bool drawTmpLine = false;
		bool moveLine = false;
		bool moveLineStart = false;
		bool deleteLine = false;
		bool deleteArea = false;
		bool moveArea = false;
		bool moveAreaStart = false;
		bool editPolyAreaNode = false;
		
		bool timerPause = false;
		bool doInvalidate = true;
		bool drawUnitArea = false;
		
		bool updateAOAngle = false;
		bool firstmove = false; // first move - flag; used for rectangle area units
	
		int rangeAccu = 0;
		int coordID = -1;
		string currentFilename = "";

		int timerTicks = 0; //timer counter
		int AOAngle = 0;

		bool drawWP = true;
		/// <summary>
		/// Scale passed to every unit's Draw. The toolbar buttons move it in steps of 0.1 from its
		/// start of 1.
		/// </summary>
		double unitSizeMod = 1;
		double tmpSpeed = 1;
		//range value
		double range = 0;
		
		/// <summary>
		/// Points of the rangefinder path. Paint draws it only when the list is non-empty, and
		/// last, so it lies over everything else.
		/// </summary>
		List<Point> rangePathList = new List<Point>();

		//current simulation date and time
		public System.DateTime currentSimuDate;
		
		/// <summary>
		/// These dialogs are built once with the main form and reused rather than built per use.
		/// Only the overview window is made on demand, since closing it disposes it.
		/// </summary>
		private frmWaypoint formWaypoint = new frmWaypoint();
		private frmCreateUnit formCreatUnit = new frmCreateUnit();
		private frmDateTime formDateTime = new frmDateTime();
		private frmLabel formLabel = new frmLabel();
		private frmLine formLine = new frmLine();
		private frmArea formArea = new frmArea();
		private frmCreateRangeCircle formCreateRangeCircle = new frmCreateRangeCircle();
		private frmCreateUpdateRangeCircles formCreateUpdateRangeCircles = new frmCreateUpdateRangeCircles();
		private frmOverview formOverview;
		private frmAssignAttribute formAssignAttribute = new frmAssignAttribute();
		private frmRectangleFacing formAOArea = new frmRectangleFacing();
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStripControlHost simRunStart;
		private System.Windows.Forms.ToolStrip toolStripMain;
		private System.Windows.Forms.MenuStrip mnuMain;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.StatusStrip statusStripMain;
		private System.Windows.Forms.ToolStripButton toolBtnZoomIn;
		private System.Windows.Forms.ToolStripButton toolBtnZoomOut;
		private System.Windows.Forms.OpenFileDialog openFileDialogMain;
		private System.Windows.Forms.ToolStripStatusLabel statusStripMainLabel1;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setCoordinateToolStripMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel statusStripMainLabel2;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mapgridToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printedMapgridToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutZalvatecToolStripMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel statusStripMainLabel3;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem moveUnitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toFrontToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toBackToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem createUnitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem createNewCampaignToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem loadExistingCampaignToolStripMenuItem;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.ToolStripMenuItem adjustCoordinateToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem saveCampaignToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editUnitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteUnitToolStripMenuItem3;
		private System.Windows.Forms.ToolStripStatusLabel toolstripStatusLabelZoom;
		private System.Windows.Forms.ToolStripMenuItem addWaypointsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rangefinderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteLastWaypointToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rangefinderPathToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setCurrentDatetimeToolStripMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCampaign;
		private System.Windows.Forms.ContextMenuStrip contextMenuLabel;
		private System.Windows.Forms.ToolStripMenuItem editLabelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem moveLabelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteLabelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteAllWaypointsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem createLabelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem drawLinesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lineToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem moveLineToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem deleteLineSegmentToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem waypointsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editUnitWaypointSpeedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem moveUnitWaypointsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem createAreaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem areasToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteAreaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editPolyareaNodesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem moveEntireAreaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveDatafileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveUnitsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveUnitWaypointsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveLabelsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveLinesToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem saveAreasToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem loadDatafileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveUnitsForForceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem overviewMapToolStripMenuItem;
		public System.Windows.Forms.HScrollBar hScrollBar1;
		public System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.ToolStripButton toolBtnUnitsizeInc;
		private System.Windows.Forms.ToolStripButton toolBtnUnitsizeDec;
		public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelSelectedTool;
		private System.Windows.Forms.ToolStripButton toolBtnOpen;
		private System.Windows.Forms.ToolStripButton toolBtnSave;
		private System.Windows.Forms.ToolStripButton toolBtnCreateUnits;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolBtnCreateLabel;
		private System.Windows.Forms.ToolStripButton toolBtnCreateLine;
		private System.Windows.Forms.ToolStripButton toolBtnCreateArea;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolBtnViewGrid;
		private System.Windows.Forms.ToolStripButton toolBtnViewOverviewMap;
		private System.Windows.Forms.ToolStripButton toolBtnMoveSim;
		public System.Windows.Forms.Timer tmrMovementsimulator;
		private System.Windows.Forms.ToolStrip toolStripBottom;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripButton toolBtnSimStart;
		private System.Windows.Forms.ToolStripButton toolBtnSimPause;
		private System.Windows.Forms.ToolStripButton toolBtnSimRevind;
		private System.Windows.Forms.ToolStripButton toolBtnSimRecord;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripLabel toolLblCurSimuTime;
		private System.Windows.Forms.ToolStripMenuItem deleteAllWaypointsToolStripMenuItem1;
		private System.Windows.Forms.ToolStripStatusLabel statusStripMainLabel4;
		private System.Windows.Forms.ToolStripMenuItem addRangeCircleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteLastRangeCircleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteAllRangeCirclesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem createRangeCirclesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editUnitImageSizeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importCustomUnitGraphicsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem createupateAttributesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addAttributeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem chainOfCommandLinesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem singleUnitCoCLinesOnMouseoverToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveUnitsForFormationsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem drawUnitAreaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showUnitInfoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem unitsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem areasToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem labelsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem linesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aORectangleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addAORectangleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editAORectangleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteAORectangleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setNewAngleToolStripMenuItem;
		public System.Windows.Forms.ToolStripMenuItem rangeCirclesToolStripMenuItem;
		public System.Windows.Forms.ToolStripMenuItem aOAreasToolStripMenuItem;
		
		public frmMain() {
			InitializeComponent();
			// A ToolStrip only holds ToolStripItems, so ToolStripControlHost wraps the plain
			// DateTimePicker so it can sit in the bottom strip.
			simRunStart = new ToolStripControlHost(new DateTimePicker());
			(simRunStart.Control as DateTimePicker).Format = DateTimePickerFormat.Custom;
			(simRunStart.Control as DateTimePicker).CustomFormat = "MMMM dd, yyyy - HH:mm";
			(simRunStart.Control as DateTimePicker).Size = new Size(170, 35);
			(simRunStart.Control as DateTimePicker).Value = DateTime.Now;
			(simRunStart.Control as DateTimePicker).ValueChanged += delegate { };
			// Index 1 places the picker right after the strip's first item.
			toolStripBottom.Items.Insert(1, simRunStart);
			
			// MouseWheel is hooked up here in code rather than in InitializeComponent.
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseWheel);
			
			//sets the default movementspeed for the units during movementsimulation
			tmrMovementsimulator.Interval = 500;
		}
		#endregion Variables
		#region Events
		
		private void frmMain_Load(object sender, EventArgs e) {
			// Preferences are read here and written back in FormClosing, so they carry over
			// between runs.
			readPrefsFile();
			
			// The map area starts below the menu and tool strip and leaves room for the scrollbars
			// and status strip. For example, a 800x600 client with 17 px scrollbars, a 24 px menu,
			// a 25 px tool strip and a 22 px status strip gives (0, 49, 783, 512).
			destRect = new Rectangle(0, 
				mnuMain.Size.Height + toolStripMain.Size.Height,
				this.ClientRectangle.Width - vScrollBar1.Size.Width,
				this.ClientRectangle.Height - hScrollBar1.Size.Height - mnuMain.Size.Height - toolStripMain.Size.Height - statusStripMain.Size.Height);
			
			// make sure the scrollbars are where we want them, regardless of what the designer tells us

			hScrollBar1.Top = mnuMain.Size.Height + toolStripMain.Size.Height + destRect.Height;
			// With the example above, the horizontal bar sits at top 561 (49 + 512) and spans 783
			// px. The vertical bar sits at left 783, top 49, with height 512.
			hScrollBar1.Left = 0;
			hScrollBar1.Width = destRect.Width;

			vScrollBar1.Top = destRect.Top;
			vScrollBar1.Left = destRect.Width;
			vScrollBar1.Height = destRect.Height;
			
			// Both bars start with nothing to scroll. They stay disabled until a zoom gives the
			// map a scroll range.
			hScrollBar1.Maximum = 0;
			vScrollBar1.Maximum = 0;
			
			hScrollBar1.Enabled = false;
			vScrollBar1.Enabled = false;
		}

		private void frmMain_Paint(object sender, PaintEventArgs e) {
			Graphics g = e.Graphics;
			// Without a loaded map, nothing is drawn at all.
			if(mapLoaded) {
				try {

					// The wait cursor shows while the map image is drawn and is reset before the
					// overlays are drawn.
					this.Cursor = Cursors.WaitCursor;
					// Below zoom 4 the High mode is used, and from 4 upward HighQualityBicubic.
					// For example, zoom 2 uses High and zoom 8 uses bicubic.
					if (mainMap.zoomLevel < 4.0f) {
						g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
					} else {
						g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					}

					
					
					if (mainMap != null) {
						mainMap.Draw(g, destRect, drawMapgrid, printGrid);
					}
					
					if (this.Cursor == Cursors.WaitCursor) {
						this.Cursor = Cursors.Default;
					}
					
					//labels
					if (labelsToolStripMenuItem.Checked) {
						// Each overlay is drawn with the map's tmpDestRect, srcRect, zoom level
						// and the current scroll values, so it lines up with the map image drawn
						// just before.
						foreach (Label label in colLabel) {
							label.Draw(g, mainMap.tmpDestRect, mainMap.srcRect, mainMap.zoomLevel, hScrollBar1.Value, vScrollBar1.Value);
						}
					}
					//areas
					Area area;
					
					// Areas are drawn before lines and units, so lines and units appear on top of
					// them.
					if (areasToolStripMenuItem1.Checked) {
						foreach (Area areax in colAreas) {
							area = areax as Area;
							area.Draw(g, mainMap.tmpDestRect, mainMap.srcRect, mainMap.zoomLevel, hScrollBar1.Value, vScrollBar1.Value);
						}
					}	
					//lines
					if (linesToolStripMenuItem.Checked) {
						foreach (Line line in colLines) {
							line.Draw(g, mainMap.tmpDestRect, mainMap.srcRect, mainMap.zoomLevel, hScrollBar1.Value, vScrollBar1.Value);
						}
					}	
					//units
					if (unitsToolStripMenuItem.Checked) {
						
						foreach (Unit unit in colUnits) {
							// An empty areaID means the unit has no AO area. Otherwise the first
							// area whose id text matches and is marked aoArea is drawn around the
							// unit's coord, and the search stops there. It is drawn before the
							// unit, so the unit sits on top of its rectangle.
							if (unit.areaID != "") {
								foreach (Area areax in colAreas) {
									
									area = areax as Area;
									if (area.id.ToString() == unit.areaID && area.aoArea && viewAOArea) {
										area.DrawOARect(g, mainMap.tmpDestRect, mainMap.srcRect, mainMap.zoomLevel, hScrollBar1.Value, vScrollBar1.Value, unit.coord);
										break;
									}
								}
							}
							// unitSizeMod scales each unit's image on top of the zoom level.
							unit.Draw(g, mainMap.tmpDestRect, mainMap.srcRect, mainMap.zoomLevel, unitSizeMod, hScrollBar1.Value, vScrollBar1.Value);
						}
					
					}
						//draw the rangefinder path
				
	      			if (rangePathList.Count > 0) {
	       				// A new pen is made for each paint and disposed right after, so no GDI pen
	       				// is held between repaints.
	       				Pen penred = new Pen(Color.Black, 2);
	       				mainMap.DrawPath(g, rangePathList, startRangePoint, penred);
	       				penred.Dispose();
	      			}

				} catch (Exception ex) {
					// Any exception while drawing is shown in a message box instead of ending the
					// program. The box appears once for each paint that fails.
					MessageBox.Show("Error " + ex.Message.ToString() + " when trying to create and draw map.");
				}
			}
		}
		private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
			// Application.Exit closes every open form, so FormClosing still runs and saves the
			// preferences.
			GC.Collect();
			Application.Exit();
		}
		private void toolBtnZoomIn_Click(object sender, EventArgs e) {
			if (mainMap != null) {
				// Each click doubles the level, with 0 going to 1 and 1 going to 2. For example, 4
				// becomes 8, and 64 becomes 128, after which the button does nothing.
				if (mainMap.zoomLevel < maxZoom) {
					float z = 0f;
					if (mainMap.zoomLevel == 0) {
						z = 1f;
					} else if (mainMap.zoomLevel == 1) {
						z = 2f;
					} else {
						z = mainMap.zoomLevel * 2;
					}

					// The returned list holds four values in order: horizontal maximum, horizontal
					// value, vertical maximum, vertical value.
					ArrayList list = mainMap.ZoomIn(z);
					
					// Maximum is set before Value because a ScrollBar throws if Value lies outside
					// Minimum..Maximum. Setting Value also raises ValueChanged whenever it
					// changes, which copies it into mainMap and invalidates the form.
					hScrollBar1.Maximum = Convert.ToInt32(list[0]);
					hScrollBar1.Value = Convert.ToInt32(list[1]);
					vScrollBar1.Maximum = Convert.ToInt32(list[2]);
					vScrollBar1.Value = Convert.ToInt32(list[3]);

					// A user can only scroll to Maximum - LargeChange + 1, so LargeChange is added
					// to let the thumb reach the map's maximum. For example, 1000 becomes 1200,
					// and the highest reachable value is 1001. A zero maximum leaves the bar as it
					// was.
					if (hScrollBar1.Maximum > 0) {
						hScrollBar1.Enabled = true;
						hScrollBar1.LargeChange = 200;
						hScrollBar1.Maximum += hScrollBar1.LargeChange;
					}
					if (vScrollBar1.Maximum > 0) {
						vScrollBar1.Enabled = true;
						vScrollBar1.LargeChange = 200;
						vScrollBar1.Maximum += vScrollBar1.LargeChange;
					}
					updateZoomText();
					this.Invalidate();
					mouseMoving = false;
					// The overview is refreshed only while its window is open, since a closed one
					// is disposed.
					if (formOverview != null && !formOverview.IsDisposed) { formOverview.UpdateOverviewMap(); }
				}
			}
		}
		private void toolBtnZoomOut_Click(object sender, EventArgs e) {
			if (mainMap != null) {
				// Levels halve back down the same ladder: 128 to 64, down to 2 to 1, and 1 goes
				// straight to 0. At 0 the button does nothing.
				if (mainMap.zoomLevel > 0) {
					float z = 0f;
					if (mainMap.zoomLevel == 1) {
						z = 0f;
					} else {
						z = mainMap.zoomLevel / 2;
					}
					ArrayList list = mainMap.ZoomOut(z);
					hScrollBar1.Maximum = Convert.ToInt32(list[0]);
					hScrollBar1.Value = Convert.ToInt32(list[1]);
					vScrollBar1.Maximum = Convert.ToInt32(list[2]);
					vScrollBar1.Value = Convert.ToInt32(list[3]);
                    
					// Unlike zoom in, a zero maximum here means there is nothing left to scroll,
					// so the bar is disabled. A non-zero maximum gets the same LargeChange padding
					// as in zoom in.
					if (hScrollBar1.Maximum == 0) {
						hScrollBar1.Enabled = false;
					} else {
						hScrollBar1.LargeChange = 200;
						hScrollBar1.Maximum += hScrollBar1.LargeChange;
					}
					if (vScrollBar1.Maximum == 0) {
						vScrollBar1.Enabled = false;
					} else {
						vScrollBar1.LargeChange = 200;
						vScrollBar1.Maximum += vScrollBar1.LargeChange;
					}
					updateZoomText();
					mouseMoving = false;
					this.Invalidate();
					if (formOverview != null && !formOverview.IsDisposed) { formOverview.UpdateOverviewMap(); }
				}
			}
		}
		private void toolBtnUnitsizeInc_Click(object sender, EventArgs e) {
			// The same step as Ctrl + wheel.
			unitSizeMod += 0.1;
			this.Invalidate();
		}
		private void toolBtnUnitsizeDec_Click(object sender, EventArgs e) {
			// The same floor as Ctrl + wheel, so the scale never drops below about 0.1.
			if (unitSizeMod >= 0.2)
				unitSizeMod -= 0.1;
			this.Invalidate();
		}
		private void toolBtnOpen_Click(object sender, EventArgs e) {
			// The toolbar buttons forward to the menu handlers, so both paths run the same code.
			loadExistingCampaignToolStripMenuItem_Click(sender, e);
		}
		private void toolBtnSave_Click(object sender, EventArgs e) {
			saveCampaignToolStripMenuItem_Click(sender, e);
		}
		private void toolBtnViewOverviewMap_Click(object sender, EventArgs e) {
			overviewMapToolStripMenuItem_Click(sender, e);
		}
		private void overviewMapToolStripMenuItem_Click(object sender, EventArgs e) {
			if (mainMap != null) {
				// A closed overview window is disposed, so a new one is made.
				if (formOverview == null || formOverview.IsDisposed) {
					formOverview = new frmOverview();
					// The overview is placed 30 px in from the main form's right edge and 100 px
					// below its top. Show(this) makes it an owned window that stays above the main
					// form.
					formOverview.Location = new Point(this.Right - formOverview.Width - 30, this.Top + 100);
					formOverview.Show(this);
				} else {
					formOverview.Activate();
				}
			}
		}
		private void frmMain_FormClosing(object sender, FormClosingEventArgs e) {
			savePrefsFile();
		}
		/// <summary>
		/// update the GDI after edit or other action
		/// </summary>
		public void Update() {
			// Invalidate only marks the form for repainting. Paint runs later from the message
			// loop, so several calls in a row give one redraw.
			this.Invalidate();
		}
		#endregion Events
		#region Scrollbar
		private void hScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
		    // Scroll only syncs the map's offset. The repaint and overview refresh come from
		    // ValueChanged.
		    mainMap.hScrollValue = hScrollBar1.Value;
		}
		private void hScrollBar1_ValueChanged(object sender, EventArgs e) {
		   	// This runs whenever Value changes, including when the zoom handlers set it, so
		   	// zooming also updates the map's offset through here.
		   	mainMap.hScrollValue = hScrollBar1.Value;
		   	this.Invalidate();
			if (formOverview != null && !formOverview.IsDisposed) { formOverview.UpdateOverviewMap(); }
		}
		private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
		    mainMap.vScrollValue = vScrollBar1.Value;
		}
		private void vScrollBar1_ValueChanged(object sender, EventArgs e) {
		   	// Mirrors the horizontal handler for the vertical offset, with the same repaint and
		   	// overview refresh.
		   	mainMap.vScrollValue = vScrollBar1.Value;
		   	this.Invalidate();
			if (formOverview != null && !formOverview.IsDisposed) { formOverview.UpdateOverviewMap(); }
		}
		#endregion Scrollbar
	}
}
