using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace Zalvatec
{
    public partial class frmMain : Form
    {
        #region Initialization
        /// <summary>
        /// Both Resize and ResizeEnd call frmMain_ResizeEnd; KeyPreview lets frmMain_KeyDown see
        /// keys before child controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolBtnOpen = new System.Windows.Forms.ToolStripButton();
            this.toolBtnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolBtnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolBtnUnitsizeInc = new System.Windows.Forms.ToolStripButton();
            this.toolBtnUnitsizeDec = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnCreateUnits = new System.Windows.Forms.ToolStripButton();
            this.toolBtnCreateLabel = new System.Windows.Forms.ToolStripButton();
            this.toolBtnCreateLine = new System.Windows.Forms.ToolStripButton();
            this.toolBtnCreateArea = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnViewGrid = new System.Windows.Forms.ToolStripButton();
            this.toolBtnViewOverviewMap = new System.Windows.Forms.ToolStripButton();
            this.toolBtnMoveSim = new System.Windows.Forms.ToolStripButton();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createNewCampaignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadExistingCampaignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveCampaignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveDatafileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveUnitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveUnitWaypointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLabelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAreasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveUnitsForForceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveUnitsForFormationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadDatafileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importCustomUnitGraphicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setCoordinateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adjustCoordinateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createUnitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createLabelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drawLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createRangeCirclesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createupateAttributesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setCurrentDatetimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAllWaypointsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapgridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printedMapgridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.overviewMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chainOfCommandLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.singleUnitCoCLinesOnMouseoverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.areasToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.labelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutZalvatecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rangefinderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rangefinderPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveLineToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLineSegmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.waypointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveUnitWaypointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editUnitWaypointSpeedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.areasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editPolyareaNodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveEntireAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.statusStripMainLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelCampaign = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolstripStatusLabelZoom = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripMainLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripMainLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelSelectedTool = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripMainLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.openFileDialogMain = new System.Windows.Forms.OpenFileDialog();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moveUnitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toFrontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteUnitToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.editUnitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editUnitImageSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addWaypointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLastWaypointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAllWaypointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addRangeCircleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLastRangeCircleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAllRangeCirclesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addAttributeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drawUnitAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showUnitInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aORectangleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addAORectangleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editAORectangleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAORectangleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setNewAngleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.contextMenuLabel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editLabelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveLabelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLabelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrMovementsimulator = new System.Windows.Forms.Timer(this.components);
            this.toolStripBottom = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolBtnSimStart = new System.Windows.Forms.ToolStripButton();
            this.toolBtnSimPause = new System.Windows.Forms.ToolStripButton();
            this.toolBtnSimRevind = new System.Windows.Forms.ToolStripButton();
            this.toolBtnSimRecord = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolLblCurSimuTime = new System.Windows.Forms.ToolStripLabel();
            this.rangeCirclesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aOAreasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            this.toolStripMain.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuLabel.SuspendLayout();
            this.toolStripBottom.SuspendLayout();
            this.SuspendLayout();
            //
            // toolStripMain
            //
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(28, 28);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnOpen,
            this.toolBtnSave,
            this.toolStripSeparator1,
            this.toolBtnZoomIn,
            this.toolBtnZoomOut,
            this.toolBtnUnitsizeInc,
            this.toolBtnUnitsizeDec,
            this.toolStripSeparator2,
            this.toolBtnCreateUnits,
            this.toolBtnCreateLabel,
            this.toolBtnCreateLine,
            this.toolBtnCreateArea,
            this.toolStripSeparator3,
            this.toolBtnViewGrid,
            this.toolBtnViewOverviewMap,
            this.toolBtnMoveSim});
            this.toolStripMain.Location = new System.Drawing.Point(0, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(784, 35);
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.Text = "toolStrip1";
            this.toolStripMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStripMain_MouseMove);
            //
            // toolBtnOpen
            //
            this.toolBtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnOpen.Image")));
            this.toolBtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnOpen.Name = "toolBtnOpen";
            this.toolBtnOpen.Size = new System.Drawing.Size(32, 32);
            this.toolBtnOpen.Text = "toolStripButton1";
            this.toolBtnOpen.ToolTipText = "Load existing campaign";
            this.toolBtnOpen.Click += new System.EventHandler(this.toolBtnOpen_Click);

            //
            // toolBtnSave
            //
            this.toolBtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnSave.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnSave.Image")));
            this.toolBtnSave.Enabled = false;
            this.toolBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnSave.Name = "toolBtnSave";
            this.toolBtnSave.Size = new System.Drawing.Size(32, 32);
            this.toolBtnSave.Text = "toolStripButton1";
            this.toolBtnSave.ToolTipText = "Save campaign";
            this.toolBtnSave.Click += new System.EventHandler(this.toolBtnSave_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            //
            // toolBtnZoomIn
            //
            this.toolBtnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnZoomIn.Image")));
            this.toolBtnZoomIn.Enabled = false;
            this.toolBtnZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnZoomIn.Name = "toolBtnZoomIn";
            this.toolBtnZoomIn.Size = new System.Drawing.Size(32, 32);
            this.toolBtnZoomIn.Text = "toolStripButton2";
            this.toolBtnZoomIn.ToolTipText = "Map zoom in";
            this.toolBtnZoomIn.Click += new System.EventHandler(this.toolBtnZoomIn_Click);
            //
            // toolBtnZoomOut
            //
            this.toolBtnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnZoomOut.Image")));
            this.toolBtnZoomOut.Enabled = false;
            this.toolBtnZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnZoomOut.Name = "toolBtnZoomOut";
            this.toolBtnZoomOut.Size = new System.Drawing.Size(32, 32);
            this.toolBtnZoomOut.Text = "toolStripButton3";
            this.toolBtnZoomOut.ToolTipText = "Map zoom out";
            this.toolBtnZoomOut.Click += new System.EventHandler(this.toolBtnZoomOut_Click);
            //
            // toolBtnUnitsizeInc
            //
            this.toolBtnUnitsizeInc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnUnitsizeInc.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnUnitsizeInc.Image")));
            this.toolBtnUnitsizeInc.Enabled = false;
            this.toolBtnUnitsizeInc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnUnitsizeInc.Name = "toolBtnUnitsizeInc";
            this.toolBtnUnitsizeInc.Size = new System.Drawing.Size(32, 32);
            this.toolBtnUnitsizeInc.Text = "toolStripButton1";
            this.toolBtnUnitsizeInc.ToolTipText = "Increase unit size";
            this.toolBtnUnitsizeInc.Click += new System.EventHandler(this.toolBtnUnitsizeInc_Click);
            //
            // toolBtnUnitsizeDec
            //
            this.toolBtnUnitsizeDec.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnUnitsizeDec.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnUnitsizeDec.Image")));
            this.toolBtnUnitsizeDec.Enabled = false;
            this.toolBtnUnitsizeDec.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnUnitsizeDec.Name = "toolBtnUnitsizeDec";
            this.toolBtnUnitsizeDec.Size = new System.Drawing.Size(32, 32);
            this.toolBtnUnitsizeDec.Text = "toolStripButton1";
            this.toolBtnUnitsizeDec.ToolTipText = "Decrease unit size";
            this.toolBtnUnitsizeDec.Click += new System.EventHandler(this.toolBtnUnitsizeDec_Click);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
            //
            // toolBtnCreateUnits
            //
            this.toolBtnCreateUnits.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnCreateUnits.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnCreateUnits.Image")));
            this.toolBtnCreateUnits.Enabled = false;
            this.toolBtnCreateUnits.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnCreateUnits.Name = "toolBtnCreateUnits";
            this.toolBtnCreateUnits.Size = new System.Drawing.Size(32, 32);
            this.toolBtnCreateUnits.Text = "toolStripButton1";
            this.toolBtnCreateUnits.ToolTipText = "Create units";
            this.toolBtnCreateUnits.Click += new System.EventHandler(this.toolBtnCreateUnits_Click);
            //
            // toolBtnCreateLabel
            //
            this.toolBtnCreateLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnCreateLabel.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnCreateLabel.Image")));
            this.toolBtnCreateLabel.Enabled = false;
            this.toolBtnCreateLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnCreateLabel.Name = "toolBtnCreateLabel";
            this.toolBtnCreateLabel.Size = new System.Drawing.Size(32, 32);
            this.toolBtnCreateLabel.Text = "toolStripButton1";
            this.toolBtnCreateLabel.ToolTipText = "Create labels";
            this.toolBtnCreateLabel.Click += new System.EventHandler(this.toolBtnCreateLabel_Click);
            //
            // toolBtnCreateLine
            //
            this.toolBtnCreateLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnCreateLine.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnCreateLine.Image")));
            this.toolBtnCreateLine.Enabled = false;
            this.toolBtnCreateLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnCreateLine.Name = "toolBtnCreateLine";
            this.toolBtnCreateLine.Size = new System.Drawing.Size(32, 32);
            this.toolBtnCreateLine.Text = "toolStripButton1";
            this.toolBtnCreateLine.ToolTipText = "Create lines";
            this.toolBtnCreateLine.Click += new System.EventHandler(this.toolBtnCreateLine_Click);
            //
            // toolBtnCreateArea
            //
            this.toolBtnCreateArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnCreateArea.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnCreateArea.Image")));
            this.toolBtnCreateArea.Enabled = false;
            this.toolBtnCreateArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnCreateArea.Name = "toolBtnCreateArea";
            this.toolBtnCreateArea.Size = new System.Drawing.Size(32, 32);
            this.toolBtnCreateArea.Text = "toolStripButton1";
            this.toolBtnCreateArea.ToolTipText = "Create areas";
            this.toolBtnCreateArea.Click += new System.EventHandler(this.toolBtnCreateArea_Click);
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 35);
            //
            // toolBtnViewGrid
            //
            this.toolBtnViewGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnViewGrid.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnViewGrid.Image")));
            this.toolBtnViewGrid.Enabled = false;
            this.toolBtnViewGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnViewGrid.Name = "toolBtnViewGrid";
            this.toolBtnViewGrid.Size = new System.Drawing.Size(32, 32);
            this.toolBtnViewGrid.Text = "toolStripButton1";
            this.toolBtnViewGrid.ToolTipText = "View grid";
            this.toolBtnViewGrid.Click += new System.EventHandler(this.toolBtnViewGrid_Click);
            //
            // toolBtnViewOverviewMap
            //
            this.toolBtnViewOverviewMap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnViewOverviewMap.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnViewOverviewMap.Image")));
            this.toolBtnViewOverviewMap.Enabled = false;
            this.toolBtnViewOverviewMap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnViewOverviewMap.Name = "toolBtnViewOverviewMap";
            this.toolBtnViewOverviewMap.Size = new System.Drawing.Size(32, 32);
            this.toolBtnViewOverviewMap.Text = "toolStripButton1";
            this.toolBtnViewOverviewMap.ToolTipText = "View overview map";
            this.toolBtnViewOverviewMap.Click += new System.EventHandler(this.toolBtnViewOverviewMap_Click);
            //
            // toolBtnMoveSim
            //
            this.toolBtnMoveSim.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnMoveSim.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnMoveSim.Image")));
            this.toolBtnMoveSim.Enabled = false;
            this.toolBtnMoveSim.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnMoveSim.Name = "toolBtnMoveSim";
            this.toolBtnMoveSim.Size = new System.Drawing.Size(32, 32);
            this.toolBtnMoveSim.Text = "Timer";
            this.toolBtnMoveSim.Click += new System.EventHandler(this.toolBtnMoveSim_Click);
            //
            // mnuMain
            //
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.debugToolStripMenuItem});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(784, 24);
            this.mnuMain.TabIndex = 1;
            this.mnuMain.Text = "menuStrip1";
            this.mnuMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mnuMain_MouseMove);

            //
            // fileToolStripMenuItem
            //
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createNewCampaignToolStripMenuItem,
            this.loadExistingCampaignToolStripMenuItem,
            this.toolStripMenuItem2,
            this.saveCampaignToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.toolStripMenuItem1,
            this.saveDatafileToolStripMenuItem,
            this.loadDatafileToolStripMenuItem,
            this.toolStripMenuItem3,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            //
            // createNewCampaignToolStripMenuItem
            //
            this.createNewCampaignToolStripMenuItem.Name = "createNewCampaignToolStripMenuItem";
            this.createNewCampaignToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.createNewCampaignToolStripMenuItem.Text = "Create new campaign...";
            this.createNewCampaignToolStripMenuItem.Click += new System.EventHandler(this.createNewCampaignToolStripMenuItem_Click);
            //
            // loadExistingCampaignToolStripMenuItem
            //
            this.loadExistingCampaignToolStripMenuItem.Name = "loadExistingCampaignToolStripMenuItem";
            this.loadExistingCampaignToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.loadExistingCampaignToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.loadExistingCampaignToolStripMenuItem.Text = "Load existing campaign...";
            this.loadExistingCampaignToolStripMenuItem.Click += new System.EventHandler(this.loadExistingCampaignToolStripMenuItem_Click);
            //
            // toolStripMenuItem2
            //
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(248, 6);
            this.toolStripMenuItem2.Visible = false;
            //
            // saveCampaignToolStripMenuItem
            //
            this.saveCampaignToolStripMenuItem.Name = "saveCampaignToolStripMenuItem";
            this.saveCampaignToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveCampaignToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.saveCampaignToolStripMenuItem.Text = "Save campaign";
            this.saveCampaignToolStripMenuItem.Visible = false;
            this.saveCampaignToolStripMenuItem.Click += new System.EventHandler(this.saveCampaignToolStripMenuItem_Click);
            //
            // saveToolStripMenuItem
            //
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.saveToolStripMenuItem.Text = "Save campaign as...";
            this.saveToolStripMenuItem.Visible = false;
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            //
            // toolStripMenuItem1
            //
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(248, 6);
            //
            // saveDatafileToolStripMenuItem
            //
            this.saveDatafileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveUnitsToolStripMenuItem,
            this.saveUnitWaypointsToolStripMenuItem,
            this.saveLabelsToolStripMenuItem,
            this.saveLinesToolStripMenuItem,
            this.saveAreasToolStripMenuItem,
            this.saveUnitsForForceToolStripMenuItem,
            this.saveUnitsForFormationsToolStripMenuItem});
            this.saveDatafileToolStripMenuItem.Name = "saveDatafileToolStripMenuItem";
            this.saveDatafileToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.saveDatafileToolStripMenuItem.Text = "Save data file";
            this.saveDatafileToolStripMenuItem.Visible = false;
            //
            // saveUnitsToolStripMenuItem
            //
            this.saveUnitsToolStripMenuItem.Name = "saveUnitsToolStripMenuItem";
            this.saveUnitsToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.saveUnitsToolStripMenuItem.Text = "Save all units...";
            this.saveUnitsToolStripMenuItem.Visible = false;
            this.saveUnitsToolStripMenuItem.Click += new System.EventHandler(this.saveUnitsToolStripMenuItem_Click);
            //
            // saveUnitWaypointsToolStripMenuItem
            //
            this.saveUnitWaypointsToolStripMenuItem.Name = "saveUnitWaypointsToolStripMenuItem";
            this.saveUnitWaypointsToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.saveUnitWaypointsToolStripMenuItem.Text = "Save all unit waypoints...";
            this.saveUnitWaypointsToolStripMenuItem.Visible = false;
            this.saveUnitWaypointsToolStripMenuItem.Click += new System.EventHandler(this.saveUnitWaypointsToolStripMenuItem_Click);
            //
            // saveLabelsToolStripMenuItem
            //
            this.saveLabelsToolStripMenuItem.Name = "saveLabelsToolStripMenuItem";
            this.saveLabelsToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.saveLabelsToolStripMenuItem.Text = "Save labels...";
            this.saveLabelsToolStripMenuItem.Visible = false;
            this.saveLabelsToolStripMenuItem.Click += new System.EventHandler(this.saveLabelsToolStripMenuItem_Click);
            //
            // saveLinesToolStripMenuItem
            //
            this.saveLinesToolStripMenuItem.Name = "saveLinesToolStripMenuItem";
            this.saveLinesToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.saveLinesToolStripMenuItem.Text = "Save lines...";
            this.saveLinesToolStripMenuItem.Visible = false;
            this.saveLinesToolStripMenuItem.Click += new System.EventHandler(this.saveLinesToolStripMenuItem_Click);
            //
            // saveAreasToolStripMenuItem
            //
            this.saveAreasToolStripMenuItem.Name = "saveAreasToolStripMenuItem";
            this.saveAreasToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.saveAreasToolStripMenuItem.Text = "Save areas...";
            this.saveAreasToolStripMenuItem.Visible = false;
            this.saveAreasToolStripMenuItem.Click += new System.EventHandler(this.saveAreasToolStripMenuItem_Click);
            //
            // saveUnitsForForceToolStripMenuItem
            //
            this.saveUnitsForForceToolStripMenuItem.Name = "saveUnitsForForceToolStripMenuItem";
            this.saveUnitsForForceToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.saveUnitsForForceToolStripMenuItem.Text = "Save units for force...";
            //
            // saveUnitsForFormationsToolStripMenuItem
            //
            this.saveUnitsForFormationsToolStripMenuItem.Name = "saveUnitsForFormationsToolStripMenuItem";
            this.saveUnitsForFormationsToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.saveUnitsForFormationsToolStripMenuItem.Text = "Save units for formations...";
            this.saveUnitsForFormationsToolStripMenuItem.Click += new System.EventHandler(this.saveUnitsForFormationsToolStripMenuItem_Click);
            //
            // loadDatafileToolStripMenuItem
            //
            this.loadDatafileToolStripMenuItem.Name = "loadDatafileToolStripMenuItem";
            this.loadDatafileToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.loadDatafileToolStripMenuItem.Text = "Load data file...";
            this.loadDatafileToolStripMenuItem.Visible = false;
            this.loadDatafileToolStripMenuItem.Click += new System.EventHandler(this.loadDatafileToolStripMenuItem_Click);
            //
            // toolStripMenuItem3
            //
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(248, 6);
            this.toolStripMenuItem3.Visible = false;
            //
            // exitToolStripMenuItem
            //
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            //
            // editToolStripMenuItem
            //
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importCustomUnitGraphicsToolStripMenuItem,
            this.setCoordinateToolStripMenuItem,
            this.adjustCoordinateToolStripMenuItem,
            this.createUnitToolStripMenuItem,
            this.createLabelToolStripMenuItem,
            this.drawLinesToolStripMenuItem,
            this.createAreaToolStripMenuItem,
            this.createRangeCirclesToolStripMenuItem,
            this.createupateAttributesToolStripMenuItem,
            this.setCurrentDatetimeToolStripMenuItem,
            this.deleteAllWaypointsToolStripMenuItem1});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "Edit";
            //
            // importCustomUnitGraphicsToolStripMenuItem
            //
            this.importCustomUnitGraphicsToolStripMenuItem.Enabled = false;
            this.importCustomUnitGraphicsToolStripMenuItem.Name = "importCustomUnitGraphicsToolStripMenuItem";
            this.importCustomUnitGraphicsToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.importCustomUnitGraphicsToolStripMenuItem.Text = "Import custom unit graphics...";
            this.importCustomUnitGraphicsToolStripMenuItem.Click += new System.EventHandler(this.importCustomUnitGraphicsToolStripMenuItem_Click);
            //
            // setCoordinateToolStripMenuItem
            //
            this.setCoordinateToolStripMenuItem.Enabled = false;
            this.setCoordinateToolStripMenuItem.Name = "setCoordinateToolStripMenuItem";
            this.setCoordinateToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.setCoordinateToolStripMenuItem.Text = "Create map grid";
            this.setCoordinateToolStripMenuItem.Click += new System.EventHandler(this.setCoordinateToolStripMenuItem_Click);
            //
            // adjustCoordinateToolStripMenuItem
            //
            this.adjustCoordinateToolStripMenuItem.Enabled = false;
            this.adjustCoordinateToolStripMenuItem.Name = "adjustCoordinateToolStripMenuItem";
            this.adjustCoordinateToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.adjustCoordinateToolStripMenuItem.Text = "Adjust map grid";
            this.adjustCoordinateToolStripMenuItem.Click += new System.EventHandler(this.adjustCoordinateToolStripMenuItem_Click);
            //
            // createUnitToolStripMenuItem
            //
            this.createUnitToolStripMenuItem.Enabled = false;
            this.createUnitToolStripMenuItem.Name = "createUnitToolStripMenuItem";
            this.createUnitToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.createUnitToolStripMenuItem.Text = "Create unit...";
            this.createUnitToolStripMenuItem.Click += new System.EventHandler(this.createUnitToolStripMenuItem_Click);
            //
            // createLabelToolStripMenuItem
            //
            this.createLabelToolStripMenuItem.Enabled = false;
            this.createLabelToolStripMenuItem.Name = "createLabelToolStripMenuItem";
            this.createLabelToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.createLabelToolStripMenuItem.Text = "Create label...";
            this.createLabelToolStripMenuItem.Click += new System.EventHandler(this.createLabelToolStripMenuItem_Click);
            //
            // drawLinesToolStripMenuItem
            //
            this.drawLinesToolStripMenuItem.Enabled = false;
            this.drawLinesToolStripMenuItem.Name = "drawLinesToolStripMenuItem";
            this.drawLinesToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.drawLinesToolStripMenuItem.Text = "Create lines...";
            this.drawLinesToolStripMenuItem.Click += new System.EventHandler(this.drawLinesToolStripMenuItem_Click);
            //
            // createAreaToolStripMenuItem
            //
            this.createAreaToolStripMenuItem.Enabled = false;
            this.createAreaToolStripMenuItem.Name = "createAreaToolStripMenuItem";
            this.createAreaToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.createAreaToolStripMenuItem.Text = "Create area...";
            this.createAreaToolStripMenuItem.Click += new System.EventHandler(this.createAreaToolStripMenuItem_Click);
            //
            // createRangeCirclesToolStripMenuItem
            //
            this.createRangeCirclesToolStripMenuItem.Enabled = false;
            this.createRangeCirclesToolStripMenuItem.Name = "createRangeCirclesToolStripMenuItem";
            this.createRangeCirclesToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.createRangeCirclesToolStripMenuItem.Text = "Create/update range circles...";
            this.createRangeCirclesToolStripMenuItem.Click += new System.EventHandler(this.createRangeCirclesToolStripMenuItem_Click);
            //
            // createupateAttributesToolStripMenuItem
            //
            this.createupateAttributesToolStripMenuItem.Enabled = false;
            this.createupateAttributesToolStripMenuItem.Name = "createupateAttributesToolStripMenuItem";
            this.createupateAttributesToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.createupateAttributesToolStripMenuItem.Text = "Create/upate attributes...";
            this.createupateAttributesToolStripMenuItem.Click += new System.EventHandler(this.createupateAttributesToolStripMenuItem_Click);
            //
            // setCurrentDatetimeToolStripMenuItem
            //
            this.setCurrentDatetimeToolStripMenuItem.Enabled = false;
            this.setCurrentDatetimeToolStripMenuItem.Name = "setCurrentDatetimeToolStripMenuItem";
            this.setCurrentDatetimeToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.setCurrentDatetimeToolStripMenuItem.Text = "Set current date/time";
            this.setCurrentDatetimeToolStripMenuItem.Click += new System.EventHandler(this.setCurrentDatetimeToolStripMenuItem_Click);
            //
            // deleteAllWaypointsToolStripMenuItem1
            //
            this.deleteAllWaypointsToolStripMenuItem1.Enabled = false;
            this.deleteAllWaypointsToolStripMenuItem1.Name = "deleteAllWaypointsToolStripMenuItem1";
            this.deleteAllWaypointsToolStripMenuItem1.Size = new System.Drawing.Size(234, 22);
            this.deleteAllWaypointsToolStripMenuItem1.Text = "Delete all waypoints...";
            this.deleteAllWaypointsToolStripMenuItem1.Click += new System.EventHandler(this.deleteAllWaypointsToolStripMenuItem1_Click);

            // viewToolStripMenuItem
            //
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mapgridToolStripMenuItem,
            this.printedMapgridToolStripMenuItem,
            this.overviewMapToolStripMenuItem,
            this.chainOfCommandLinesToolStripMenuItem,
            this.singleUnitCoCLinesOnMouseoverToolStripMenuItem,
            this.unitsToolStripMenuItem,
            this.areasToolStripMenuItem1,
            this.labelsToolStripMenuItem,
            this.linesToolStripMenuItem,
            this.rangeCirclesToolStripMenuItem,
            this.aOAreasToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            //
            // mapgridToolStripMenuItem
            //
            this.mapgridToolStripMenuItem.Enabled = false;
            this.mapgridToolStripMenuItem.Name = "mapgridToolStripMenuItem";
            this.mapgridToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.mapgridToolStripMenuItem.Text = "Grid";
            this.mapgridToolStripMenuItem.Click += new System.EventHandler(this.mapgridToolStripMenuItem_Click);
            //
            // printedMapgridToolStripMenuItem
            //
            this.printedMapgridToolStripMenuItem.Checked = true;
            this.printedMapgridToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.printedMapgridToolStripMenuItem.Enabled = false;
            this.printedMapgridToolStripMenuItem.Name = "printedMapgridToolStripMenuItem";
            this.printedMapgridToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.printedMapgridToolStripMenuItem.Text = "Printed grid numbers";
            this.printedMapgridToolStripMenuItem.Click += new System.EventHandler(this.printedMapgridToolStripMenuItem_Click);
            //
            // overviewMapToolStripMenuItem
            //
            this.overviewMapToolStripMenuItem.Enabled = false;
            this.overviewMapToolStripMenuItem.Name = "overviewMapToolStripMenuItem";
            this.overviewMapToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.overviewMapToolStripMenuItem.Text = "Overview map";
            this.overviewMapToolStripMenuItem.Click += new System.EventHandler(this.overviewMapToolStripMenuItem_Click);
            //
            // chainOfCommandLinesToolStripMenuItem
            //
            this.chainOfCommandLinesToolStripMenuItem.Enabled = false;
            this.chainOfCommandLinesToolStripMenuItem.Name = "chainOfCommandLinesToolStripMenuItem";
            this.chainOfCommandLinesToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.chainOfCommandLinesToolStripMenuItem.Text = "Chain of Command lines";
            this.chainOfCommandLinesToolStripMenuItem.Click += new System.EventHandler(this.chainOfCommandLinesToolStripMenuItem_Click);
            //
            // singleUnitCoCLinesOnMouseoverToolStripMenuItem
            //
            this.singleUnitCoCLinesOnMouseoverToolStripMenuItem.Enabled = false;
            this.singleUnitCoCLinesOnMouseoverToolStripMenuItem.Name = "singleUnitCoCLinesOnMouseoverToolStripMenuItem";
            this.singleUnitCoCLinesOnMouseoverToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.singleUnitCoCLinesOnMouseoverToolStripMenuItem.Text = "Single unit CoC lines on mouse-over";
            this.singleUnitCoCLinesOnMouseoverToolStripMenuItem.Click += new System.EventHandler(this.singleUnitCoCLinesOnMouseoverToolStripMenuItem_Click);
            //
            // unitsToolStripMenuItem
            //
            this.unitsToolStripMenuItem.Checked = true;
            this.unitsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.unitsToolStripMenuItem.Enabled = false;
            this.unitsToolStripMenuItem.Name = "unitsToolStripMenuItem";
            this.unitsToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.unitsToolStripMenuItem.Text = "Units";
            this.unitsToolStripMenuItem.Click += new System.EventHandler(this.unitsToolStripMenuItem_Click);
            //
            // areasToolStripMenuItem1
            //
            this.areasToolStripMenuItem1.Checked = true;
            this.areasToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.areasToolStripMenuItem1.Enabled = false;
            this.areasToolStripMenuItem1.Name = "areasToolStripMenuItem1";
            this.areasToolStripMenuItem1.Size = new System.Drawing.Size(267, 22);
            this.areasToolStripMenuItem1.Text = "Areas";
            this.areasToolStripMenuItem1.Click += new System.EventHandler(this.areasToolStripMenuItem1_Click);
            //
            // labelsToolStripMenuItem
            //
            this.labelsToolStripMenuItem.Checked = true;
            this.labelsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.labelsToolStripMenuItem.Enabled = false;
            this.labelsToolStripMenuItem.Name = "labelsToolStripMenuItem";
            this.labelsToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.labelsToolStripMenuItem.Text = "Labels";
            this.labelsToolStripMenuItem.Click += new System.EventHandler(this.labelsToolStripMenuItem_Click);
            //
            // linesToolStripMenuItem
            //
            this.linesToolStripMenuItem.Checked = true;
            this.linesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.linesToolStripMenuItem.Enabled = false;
            this.linesToolStripMenuItem.Name = "linesToolStripMenuItem";
            this.linesToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.linesToolStripMenuItem.Text = "Lines";
            this.linesToolStripMenuItem.Click += new System.EventHandler(this.linesToolStripMenuItem_Click);
            //
            // helpToolStripMenuItem
            //
            this.helpToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutZalvatecToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            //
            // aboutZalvatecToolStripMenuItem
            //
            this.aboutZalvatecToolStripMenuItem.Name = "aboutZalvatecToolStripMenuItem";
            this.aboutZalvatecToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.aboutZalvatecToolStripMenuItem.Text = "About Zalvatec...";
            this.aboutZalvatecToolStripMenuItem.Click += new System.EventHandler(this.aboutZalvatecToolStripMenuItem_Click);
            //
            // toolsToolStripMenuItem
            //
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rangefinderToolStripMenuItem,
            this.rangefinderPathToolStripMenuItem,
            this.lineToolStripMenuItem,
            this.waypointsToolStripMenuItem,
            this.areasToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            //
            // rangefinderToolStripMenuItem
            //
            this.rangefinderToolStripMenuItem.Enabled = false;
            this.rangefinderToolStripMenuItem.Name = "rangefinderToolStripMenuItem";
            this.rangefinderToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.rangefinderToolStripMenuItem.Text = "Rangefinder";
            this.rangefinderToolStripMenuItem.Click += new System.EventHandler(this.rangefinderToolStripMenuItem_Click);
            //
            // rangefinderPathToolStripMenuItem
            //
            this.rangefinderPathToolStripMenuItem.Enabled = false;
            this.rangefinderPathToolStripMenuItem.Name = "rangefinderPathToolStripMenuItem";
            this.rangefinderPathToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.rangefinderPathToolStripMenuItem.Text = "Rangefinder path";
            this.rangefinderPathToolStripMenuItem.Click += new System.EventHandler(this.rangefinderPathToolStripMenuItem_Click);
            //
            // lineToolStripMenuItem
            //
            this.lineToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveLineToolStripMenuItem1,
            this.deleteLineSegmentToolStripMenuItem});
            this.lineToolStripMenuItem.Enabled = false;
            this.lineToolStripMenuItem.Name = "lineToolStripMenuItem";
            this.lineToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.lineToolStripMenuItem.Text = "Lines";
            //
            // moveLineToolStripMenuItem1
            //
            this.moveLineToolStripMenuItem1.Enabled = false;
            this.moveLineToolStripMenuItem1.Name = "moveLineToolStripMenuItem1";
            this.moveLineToolStripMenuItem1.Size = new System.Drawing.Size(138, 22);
            this.moveLineToolStripMenuItem1.Text = "Move line";
            this.moveLineToolStripMenuItem1.Click += new System.EventHandler(this.moveLineToolStripMenuItem1_Click);
            //
            // deleteLineSegmentToolStripMenuItem
            //
            this.deleteLineSegmentToolStripMenuItem.Enabled = false;
            this.deleteLineSegmentToolStripMenuItem.Name = "deleteLineSegmentToolStripMenuItem";
            this.deleteLineSegmentToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.deleteLineSegmentToolStripMenuItem.Text = "Delete line...";
            this.deleteLineSegmentToolStripMenuItem.Click += new System.EventHandler(this.deleteLineSegmentToolStripMenuItem_Click);
            //
            // waypointsToolStripMenuItem
            //
            this.waypointsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveUnitWaypointsToolStripMenuItem,
            this.editUnitWaypointSpeedToolStripMenuItem});
            this.waypointsToolStripMenuItem.Enabled = false;
            this.waypointsToolStripMenuItem.Name = "waypointsToolStripMenuItem";
            this.waypointsToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.waypointsToolStripMenuItem.Text = "Waypoints";
            //
            // moveUnitWaypointsToolStripMenuItem
            //
            this.moveUnitWaypointsToolStripMenuItem.Enabled = false;
            this.moveUnitWaypointsToolStripMenuItem.Name = "moveUnitWaypointsToolStripMenuItem";
            this.moveUnitWaypointsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.moveUnitWaypointsToolStripMenuItem.Text = "Move unit waypoints";
            this.moveUnitWaypointsToolStripMenuItem.Click += new System.EventHandler(this.moveUnitWaypointsToolStripMenuItem_Click);
            //
            // editUnitWaypointSpeedToolStripMenuItem
            //
            this.editUnitWaypointSpeedToolStripMenuItem.Enabled = false;
            this.editUnitWaypointSpeedToolStripMenuItem.Name = "editUnitWaypointSpeedToolStripMenuItem";
            this.editUnitWaypointSpeedToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.editUnitWaypointSpeedToolStripMenuItem.Text = "Edit unit waypoint";
            this.editUnitWaypointSpeedToolStripMenuItem.Click += new System.EventHandler(this.editUnitWaypointSpeedToolStripMenuItem_Click);
            //
            // areasToolStripMenuItem
            //
            this.areasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteAreaToolStripMenuItem,
            this.editPolyareaNodesToolStripMenuItem,
            this.moveEntireAreaToolStripMenuItem});
            this.areasToolStripMenuItem.Enabled = false;
            this.areasToolStripMenuItem.Name = "areasToolStripMenuItem";
            this.areasToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.areasToolStripMenuItem.Text = "Areas";
            //
            // deleteAreaToolStripMenuItem
            //
            this.deleteAreaToolStripMenuItem.Enabled = false;
            this.deleteAreaToolStripMenuItem.Name = "deleteAreaToolStripMenuItem";
            this.deleteAreaToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.deleteAreaToolStripMenuItem.Text = "Delete area...";
            this.deleteAreaToolStripMenuItem.Click += new System.EventHandler(this.deleteAreaToolStripMenuItem_Click);
            //
            // editPolyareaNodesToolStripMenuItem
            //
            this.editPolyareaNodesToolStripMenuItem.Enabled = false;
            this.editPolyareaNodesToolStripMenuItem.Name = "editPolyareaNodesToolStripMenuItem";
            this.editPolyareaNodesToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.editPolyareaNodesToolStripMenuItem.Text = "Move poly-area nodes";
            this.editPolyareaNodesToolStripMenuItem.Click += new System.EventHandler(this.editPolyareaNodesToolStripMenuItem_Click);
            //
            // moveEntireAreaToolStripMenuItem
            //
            this.moveEntireAreaToolStripMenuItem.Enabled = false;
            this.moveEntireAreaToolStripMenuItem.Name = "moveEntireAreaToolStripMenuItem";
            this.moveEntireAreaToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.moveEntireAreaToolStripMenuItem.Text = "Move entire area";
            this.moveEntireAreaToolStripMenuItem.Click += new System.EventHandler(this.moveEntireAreaToolStripMenuItem_Click);
            //
            // debugToolStripMenuItem
            //
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.debugToolStripMenuItem.Text = "Debug";
            this.debugToolStripMenuItem.Visible = false;
            this.debugToolStripMenuItem.Click += new System.EventHandler(this.debugToolStripMenuItem_Click);

            //
            // statusStripMain
            //
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusStripMainLabel1, 
            this.toolStripStatusLabelCampaign, 
            this.toolstripStatusLabelZoom,
            this.statusStripMainLabel2, 
            this.statusStripMainLabel3, 
            this.toolStripStatusLabelSelectedTool, 
            this.statusStripMainLabel4});
            this.statusStripMain.Location = new System.Drawing.Point(0, 442);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(784, 22);
            this.statusStripMain.TabIndex = 2;
            this.statusStripMain.Text = "statusStrip1";
            // 
            // statusStripMainLabel1
            // 
            this.statusStripMainLabel1.Name = "statusStripMainLabel1";
            this.statusStripMainLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabelCampaign
            // 
            this.toolStripStatusLabelCampaign.Name = "toolStripStatusLabelCampaign";
            this.toolStripStatusLabelCampaign.Size = new System.Drawing.Size(65, 17);
            this.toolStripStatusLabelCampaign.Text = "Campaign:";
            this.toolStripStatusLabelCampaign.Visible = false;
            //
            // toolstripStatusLabelZoom
            //
            this.toolstripStatusLabelZoom.Name = "toolstripStatusLabelZoom";
            this.toolstripStatusLabelZoom.Size = new System.Drawing.Size(61, 17);
            this.toolstripStatusLabelZoom.Text = "Zoom: 0%";
            this.toolstripStatusLabelZoom.Visible = false;
            // 
            // statusStripMainLabel2
            // 
            this.statusStripMainLabel2.Name = "statusStripMainLabel2";
            this.statusStripMainLabel2.Size = new System.Drawing.Size(0, 17);
            // 
            // statusStripMainLabel3
            // 
            this.statusStripMainLabel3.Name = "statusStripMainLabel3";
            this.statusStripMainLabel3.Size = new System.Drawing.Size(32, 17);
            this.statusStripMainLabel3.Text = "test3";
            this.statusStripMainLabel3.Visible = false;
            // 
            // toolStripStatusLabelSelectedTool
            // 
            this.toolStripStatusLabelSelectedTool.Name = "toolStripStatusLabelSelectedTool";
            this.toolStripStatusLabelSelectedTool.Size = new System.Drawing.Size(0, 17);
            this.toolStripStatusLabelSelectedTool.Visible = false;
            // 
            // statusStripMainLabel4
            // 
            this.statusStripMainLabel4.Name = "statusStripMainLabel4";
            this.statusStripMainLabel4.Size = new System.Drawing.Size(123, 17);
            this.statusStripMainLabel4.Text = "statusStripMainLabel4";
            this.statusStripMainLabel4.Visible = false;
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Location = new System.Drawing.Point(18, 143);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(80, 17);
            this.hScrollBar1.TabIndex = 3;
            this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
            this.hScrollBar1.MouseEnter += new System.EventHandler(this.hScrollBar1_MouseEnter);
            //
            // vScrollBar1
            //
            this.vScrollBar1.Location = new System.Drawing.Point(98, 63);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 80);
            this.vScrollBar1.TabIndex = 4;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            this.vScrollBar1.MouseEnter += new System.EventHandler(this.vScrollBar1_MouseEnter);
            //
            // openFileDialogMain
            //
            this.openFileDialogMain.FileName = "openFileDialog1";
            //
            // contextMenuStrip1
            //
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveUnitToolStripMenuItem,
            this.toFrontToolStripMenuItem,
            this.toBackToolStripMenuItem,
            this.deleteUnitToolStripMenuItem3,
            this.editUnitToolStripMenuItem,
            this.editUnitImageSizeToolStripMenuItem,
            this.addWaypointsToolStripMenuItem,
            this.deleteLastWaypointToolStripMenuItem,
            this.deleteAllWaypointsToolStripMenuItem,
            this.addRangeCircleToolStripMenuItem,
            this.deleteLastRangeCircleToolStripMenuItem,
            this.deleteAllRangeCirclesToolStripMenuItem,
            this.addAttributeToolStripMenuItem,
            this.drawUnitAreaToolStripMenuItem,
            this.showUnitInfoToolStripMenuItem,
            this.aORectangleToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(201, 356);
            // 
            // moveUnitToolStripMenuItem
            // 
            this.moveUnitToolStripMenuItem.Enabled = false;
            this.moveUnitToolStripMenuItem.Name = "moveUnitToolStripMenuItem";
            this.moveUnitToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.moveUnitToolStripMenuItem.Text = "Move unit";
            this.moveUnitToolStripMenuItem.Visible = false;
            this.moveUnitToolStripMenuItem.Click += new System.EventHandler(this.moveUnitToolStripMenuItem_Click);
            // 
            // toFrontToolStripMenuItem
            // 
            this.toFrontToolStripMenuItem.Enabled = false;
            this.toFrontToolStripMenuItem.Name = "toFrontToolStripMenuItem";
            this.toFrontToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.toFrontToolStripMenuItem.Text = "Bring to front";
            this.toFrontToolStripMenuItem.Visible = false;
            this.toFrontToolStripMenuItem.Click += new System.EventHandler(this.toFrontToolStripMenuItem_Click);
            // 
            // toBackToolStripMenuItem
            // 
            this.toBackToolStripMenuItem.Enabled = false;
            this.toBackToolStripMenuItem.Name = "toBackToolStripMenuItem";
            this.toBackToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.toBackToolStripMenuItem.Text = "Send to back";
            this.toBackToolStripMenuItem.Visible = false;
            this.toBackToolStripMenuItem.Click += new System.EventHandler(this.toBackToolStripMenuItem_Click);
            // 
            // deleteUnitToolStripMenuItem3
            // 
            this.deleteUnitToolStripMenuItem3.Enabled = false;
            this.deleteUnitToolStripMenuItem3.Name = "deleteUnitToolStripMenuItem3";
            this.deleteUnitToolStripMenuItem3.Size = new System.Drawing.Size(200, 22);
            this.deleteUnitToolStripMenuItem3.Text = "Delete unit...";
            this.deleteUnitToolStripMenuItem3.Visible = false;
            this.deleteUnitToolStripMenuItem3.Click += new System.EventHandler(this.deleteUnitToolStripMenuItem3_Click);
            // 
            // editUnitToolStripMenuItem
            // 
            this.editUnitToolStripMenuItem.Enabled = false;
            this.editUnitToolStripMenuItem.Name = "editUnitToolStripMenuItem";
            this.editUnitToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.editUnitToolStripMenuItem.Text = "Edit unit...";
            this.editUnitToolStripMenuItem.Visible = false;
            this.editUnitToolStripMenuItem.Click += new System.EventHandler(this.editUnitToolStripMenuItem_Click);
            //
            // editUnitImageSizeToolStripMenuItem
            //
            this.editUnitImageSizeToolStripMenuItem.Enabled = false;
            this.editUnitImageSizeToolStripMenuItem.Name = "editUnitImageSizeToolStripMenuItem";
            this.editUnitImageSizeToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.editUnitImageSizeToolStripMenuItem.Text = "Edit unit image size...";
            this.editUnitImageSizeToolStripMenuItem.Visible = false;
            this.editUnitImageSizeToolStripMenuItem.Click += new System.EventHandler(this.editUnitImageSizeToolStripMenuItem_Click);
            // 
            // addWaypointsToolStripMenuItem
            // 
            this.addWaypointsToolStripMenuItem.Enabled = false;
            this.addWaypointsToolStripMenuItem.Name = "addWaypointsToolStripMenuItem";
            this.addWaypointsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.addWaypointsToolStripMenuItem.Text = "Add waypoints";
            this.addWaypointsToolStripMenuItem.Visible = false;
            this.addWaypointsToolStripMenuItem.Click += new System.EventHandler(this.addWaypointsToolStripMenuItem_Click);
            // 
            // deleteLastWaypointToolStripMenuItem
            // 
            this.deleteLastWaypointToolStripMenuItem.Enabled = false;
            this.deleteLastWaypointToolStripMenuItem.Name = "deleteLastWaypointToolStripMenuItem";
            this.deleteLastWaypointToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.deleteLastWaypointToolStripMenuItem.Text = "Delete last waypoint";
            this.deleteLastWaypointToolStripMenuItem.Visible = false;
            this.deleteLastWaypointToolStripMenuItem.Click += new System.EventHandler(this.deleteLastWaypointToolStripMenuItem_Click);
            // 
            // deleteAllWaypointsToolStripMenuItem
            // 
            this.deleteAllWaypointsToolStripMenuItem.Enabled = false;
            this.deleteAllWaypointsToolStripMenuItem.Name = "deleteAllWaypointsToolStripMenuItem";
            this.deleteAllWaypointsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.deleteAllWaypointsToolStripMenuItem.Text = "Delete all waypoints...";
            this.deleteAllWaypointsToolStripMenuItem.Visible = false;
            this.deleteAllWaypointsToolStripMenuItem.Click += new System.EventHandler(this.deleteAllWaypointsToolStripMenuItem_Click);
            // 
            // addRangeCircleToolStripMenuItem
            //
            this.addRangeCircleToolStripMenuItem.Enabled = false;
            this.addRangeCircleToolStripMenuItem.Name = "addRangeCircleToolStripMenuItem";
            this.addRangeCircleToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.addRangeCircleToolStripMenuItem.Text = "Add range circle...";
            this.addRangeCircleToolStripMenuItem.Visible = false;
            this.addRangeCircleToolStripMenuItem.Click += new System.EventHandler(this.AddRangeCircleToolStripMenuItemClick);
            // 
            // deleteLastRangeCircleToolStripMenuItem
            //
            this.deleteLastRangeCircleToolStripMenuItem.Enabled = false;
            this.deleteLastRangeCircleToolStripMenuItem.Name = "deleteLastRangeCircleToolStripMenuItem";
            this.deleteLastRangeCircleToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.deleteLastRangeCircleToolStripMenuItem.Text = "Delete last range circle";
            this.deleteLastRangeCircleToolStripMenuItem.Visible = false;
            this.deleteLastRangeCircleToolStripMenuItem.Click += new System.EventHandler(this.deleteLastRangeCircleToolStripMenuItem_Click);
            // 
            // deleteAllRangeCirclesToolStripMenuItem
            // 
            this.deleteAllRangeCirclesToolStripMenuItem.Enabled = false;
            this.deleteAllRangeCirclesToolStripMenuItem.Name = "deleteAllRangeCirclesToolStripMenuItem";
            this.deleteAllRangeCirclesToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.deleteAllRangeCirclesToolStripMenuItem.Text = "Delete all range circles...";
            this.deleteAllRangeCirclesToolStripMenuItem.Visible = false;
            this.deleteAllRangeCirclesToolStripMenuItem.Click += new System.EventHandler(this.deleteAllRangeCirclesToolStripMenuItem_Click);
            // 
            // addAttributeToolStripMenuItem
            // 
            this.addAttributeToolStripMenuItem.Enabled = false;
            this.addAttributeToolStripMenuItem.Name = "addAttributeToolStripMenuItem";
            this.addAttributeToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.addAttributeToolStripMenuItem.Text = "Add attribute...";
            this.addAttributeToolStripMenuItem.Visible = false;
            this.addAttributeToolStripMenuItem.Click += new System.EventHandler(this.addAttributeToolStripMenuItem_Click);
            // 
            // drawUnitAreaToolStripMenuItem
            // 
            this.drawUnitAreaToolStripMenuItem.Enabled = false;
            this.drawUnitAreaToolStripMenuItem.Name = "drawUnitAreaToolStripMenuItem";
            this.drawUnitAreaToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.drawUnitAreaToolStripMenuItem.Text = "Draw unit area...";
            this.drawUnitAreaToolStripMenuItem.Visible = false;
            this.drawUnitAreaToolStripMenuItem.Click += new System.EventHandler(this.drawUnitAreaToolStripMenuItem_Click);
            // 
            // showUnitInfoToolStripMenuItem
            // 
            this.showUnitInfoToolStripMenuItem.Name = "showUnitInfoToolStripMenuItem";
            this.showUnitInfoToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.showUnitInfoToolStripMenuItem.Text = "Show unit info...";
            this.showUnitInfoToolStripMenuItem.Visible = false;
            this.showUnitInfoToolStripMenuItem.Click += new System.EventHandler(this.showUnitInfoToolStripMenuItem_Click);
            // 
            // aORectangleToolStripMenuItem
            // 
            this.aORectangleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addAORectangleToolStripMenuItem,
            this.editAORectangleToolStripMenuItem,
            this.deleteAORectangleToolStripMenuItem,
            this.setNewAngleToolStripMenuItem});
            this.aORectangleToolStripMenuItem.Name = "aORectangleToolStripMenuItem";
            this.aORectangleToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.aORectangleToolStripMenuItem.Text = "AO rectangle";
            this.aORectangleToolStripMenuItem.Visible = false;
            // 
            // addAORectangleToolStripMenuItem
            // 
            this.addAORectangleToolStripMenuItem.Name = "addAORectangleToolStripMenuItem";
            this.addAORectangleToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.addAORectangleToolStripMenuItem.Text = "Add AO rectangle...";
            this.addAORectangleToolStripMenuItem.Click += new System.EventHandler(this.addRectangleAOToolStripMenuItem_Click);
            // 
            // editAORectangleToolStripMenuItem
            // 
            this.editAORectangleToolStripMenuItem.Name = "editAORectangleToolStripMenuItem";
            this.editAORectangleToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.editAORectangleToolStripMenuItem.Text = "Edit AO rectangle...";
            this.editAORectangleToolStripMenuItem.Visible = false;
            this.editAORectangleToolStripMenuItem.Click += new System.EventHandler(this.editAORectangleToolStripMenuItem_Click);
            // 
            // deleteAORectangleToolStripMenuItem
            // 
            this.deleteAORectangleToolStripMenuItem.Name = "deleteAORectangleToolStripMenuItem";
            this.deleteAORectangleToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.deleteAORectangleToolStripMenuItem.Text = "Delete AO rectangle...";
            this.deleteAORectangleToolStripMenuItem.Visible = false;
            this.deleteAORectangleToolStripMenuItem.Click += new System.EventHandler(this.deleteAORectangleToolStripMenuItem_Click);
            // 
            // setNewAngleToolStripMenuItem
            // 
            this.setNewAngleToolStripMenuItem.Name = "setNewAngleToolStripMenuItem";
            this.setNewAngleToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.setNewAngleToolStripMenuItem.Text = "Set new angle";
            this.setNewAngleToolStripMenuItem.Visible = false;
            this.setNewAngleToolStripMenuItem.Click += new System.EventHandler(this.setNewAngleToolStripMenuItem_Click);
            //
            // contextMenuLabel
            //
            this.contextMenuLabel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editLabelToolStripMenuItem,
            this.moveLabelToolStripMenuItem,
            this.deleteLabelToolStripMenuItem});
            this.contextMenuLabel.Name = "contextMenuLabel";
            this.contextMenuLabel.Size = new System.Drawing.Size(145, 70);
            // 
            // editLabelToolStripMenuItem
            // 
            this.editLabelToolStripMenuItem.Enabled = false;
            this.editLabelToolStripMenuItem.Name = "editLabelToolStripMenuItem";
            this.editLabelToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.editLabelToolStripMenuItem.Text = "Edit label...";
            this.editLabelToolStripMenuItem.Visible = false;
            this.editLabelToolStripMenuItem.Click += new System.EventHandler(this.editLabelToolStripMenuItem_Click);
            // 
            // moveLabelToolStripMenuItem
            //
            this.moveLabelToolStripMenuItem.Enabled = false;
            this.moveLabelToolStripMenuItem.Name = "moveLabelToolStripMenuItem";
            this.moveLabelToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.moveLabelToolStripMenuItem.Text = "Move label";
            this.moveLabelToolStripMenuItem.Visible = false;
            this.moveLabelToolStripMenuItem.Click += new System.EventHandler(this.moveLabelToolStripMenuItem_Click);
            // 
            // deleteLabelToolStripMenuItem
            // 
            this.deleteLabelToolStripMenuItem.Enabled = false;
            this.deleteLabelToolStripMenuItem.Name = "deleteLabelToolStripMenuItem";
            this.deleteLabelToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.deleteLabelToolStripMenuItem.Text = "Delete label...";
            this.deleteLabelToolStripMenuItem.Visible = false;
            this.deleteLabelToolStripMenuItem.Click += new System.EventHandler(this.deleteLabelToolStripMenuItem_Click);
            //
            // tmrMovementsimulator
            //
            this.tmrMovementsimulator.Interval = 500;
            this.tmrMovementsimulator.Tick += new System.EventHandler(this.tmrMovementsimulator_Tick);
            //
            // toolStripBottom
            // 
            this.toolStripBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripBottom.ImageScalingSize = new System.Drawing.Size(28, 28);
            this.toolStripBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolBtnSimStart,
            this.toolBtnSimPause,
            this.toolBtnSimRevind,
            this.toolBtnSimRecord, 
            this.toolStripLabel2,
            this.toolLblCurSimuTime
            });
            this.toolStripBottom.Location = new System.Drawing.Point(0, 677);
            this.toolStripBottom.Name = "toolStripBottom";
            this.toolStripBottom.Size = new System.Drawing.Size(1016, 35);
            this.toolStripBottom.TabIndex = 5;
            this.toolStripBottom.Text = "toolStrip1";
            this.toolStripBottom.Visible = false;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(93, 32);
            this.toolStripLabel1.Text = "Simulation start:";
            // 
            // toolBtnSimStart
            //
            this.toolBtnSimStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnSimStart.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnSimStart.Image")));
            this.toolBtnSimStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnSimStart.Name = "toolBtnSimStart";
            this.toolBtnSimStart.Size = new System.Drawing.Size(32, 32);
            this.toolBtnSimStart.Text = "Start simulation";
            this.toolBtnSimStart.Click += new System.EventHandler(this.toolBtnSimStart_Click);
            // 
            // toolBtnSimPause
            //
            this.toolBtnSimPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnSimPause.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnSimPause.Image")));
            this.toolBtnSimPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnSimPause.Name = "toolBtnSimPause";
            this.toolBtnSimPause.Size = new System.Drawing.Size(32, 32);
            this.toolBtnSimPause.Text = "Pause simulation";
            this.toolBtnSimPause.Click += new System.EventHandler(this.toolBtnSimPause_Click);
            // 
            // toolBtnSimRevind
            // 
            this.toolBtnSimRevind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnSimRevind.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnSimRevind.Image")));
            this.toolBtnSimRevind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnSimRevind.Name = "toolBtnSimRevind";
            this.toolBtnSimRevind.Size = new System.Drawing.Size(32, 32);
            this.toolBtnSimRevind.Text = "Reset simulation";
            this.toolBtnSimRevind.Click += new System.EventHandler(this.toolBtnSimRevind_Click);
            // 
            // toolBtnSimRecord
            // 
            this.toolBtnSimRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnSimRecord.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnSimRecord.Image")));
            this.toolBtnSimRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnSimRecord.Name = "toolBtnSimRecord";
            this.toolBtnSimRecord.Size = new System.Drawing.Size(32, 32);
            this.toolBtnSimRecord.Text = "Update status to current simulation date/time";
            this.toolBtnSimRecord.Click += new System.EventHandler(this.toolBtnSimRecord_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(136, 32);
            this.toolStripLabel2.Text = "Current simulation time:";
            // 
            // toolLblCurSimuTime
            // 
            this.toolLblCurSimuTime.Name = "toolLblCurSimuTime";
            this.toolLblCurSimuTime.Size = new System.Drawing.Size(78, 32);
            this.toolLblCurSimuTime.Text = "(not running)";
            // 
            // rangeCirclesToolStripMenuItem
            //
            this.rangeCirclesToolStripMenuItem.Checked = true;
            this.rangeCirclesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rangeCirclesToolStripMenuItem.Enabled = false;
            this.rangeCirclesToolStripMenuItem.Name = "rangeCirclesToolStripMenuItem";
            this.rangeCirclesToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.rangeCirclesToolStripMenuItem.Text = "Range circles";
            this.rangeCirclesToolStripMenuItem.Click += new System.EventHandler(this.rangeCirclesToolStripMenuItem_Click);
            //
            // aOAreasToolStripMenuItem
            //
            this.aOAreasToolStripMenuItem.Checked = true;
            this.aOAreasToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.aOAreasToolStripMenuItem.Enabled = false;
            this.aOAreasToolStripMenuItem.Name = "aOAreasToolStripMenuItem";
            this.aOAreasToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.aOAreasToolStripMenuItem.Text = "AO areas";
            this.aOAreasToolStripMenuItem.Click += new System.EventHandler(this.aOAreasToolStripMenuItem_Click);
            //
            // frmMain
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 464);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.toolStripBottom);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.hScrollBar1);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.mnuMain);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.mnuMain;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generic campaign control system";
            this.TransparencyKey = System.Drawing.Color.Magenta;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResizeEnd += new System.EventHandler(this.frmMain_ResizeEnd);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmMain_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseUp);
            this.Resize += new System.EventHandler(this.frmMain_ResizeEnd);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuLabel.ResumeLayout(false);
            this.toolStripBottom.ResumeLayout(false);
            this.toolStripBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
