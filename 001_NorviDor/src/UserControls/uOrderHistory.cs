/*
 * Lists sachet orders sent within a chosen date range and lets the user reverse, resubmit or
 * manually upload them, open the export folder, or open an order as a PDF. The constructor sets a
 * seven-day window, hides some columns for BelveNix, runs the first search and then applies ACL
 * and permissions. doSearch rebuilds the ListView from SachetOrder.FindAll and stores each
 * SachetOrder in its row's Tag. Every action handler reads the selected row's Tag and then calls
 * doSearch again to refresh the list. A reversal deserializes the order's stored JSON and collects
 * VPB_History entries into the shared vpbList through trackVPB. updateVPBBalance then writes
 * negated balances before the order is marked reversed and saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using PermissionControl;
using NorviDor.Models;

namespace NorviDor.UserControls
{
    public class uOrderHistory : UserControl
    {
        /// <summary>
        /// Host form, kept so that the upload and resubmit actions can call its UploadSachetOrders.
        /// </summary>
        private fmPPP fmMain;

        #region Designer code
        private IContainer components;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label1;
        private Label label2;
        private DateTimePicker pFrom;
        private Label label3;
        private DateTimePicker pTo;
        private Syncfusion.Windows.Forms.ButtonAdv btnSearch;
        private Panel pnButtons;
        private Syncfusion.Windows.Forms.ButtonAdv btnReverse;
        private Syncfusion.Windows.Forms.ButtonAdv btnResbumit;
        private Syncfusion.Windows.Forms.ButtonAdv btnUploadManually;
        private CheckBox pTurnOnAutoRefresh;
        private Timer tmAutoRefresh;
        private Label lbInfo;
        private Label lbManualUpload;
        private Label lbExportFolder;
        private Syncfusion.Windows.Forms.ButtonAdv btnOpenExportFolder;
        private Label label5;
        private ListView pResult;
        private ColumnHeader pDateSent;
        private ColumnHeader pPackType;
        private ColumnHeader pBatchID;
        private ColumnHeader pFacility;
        private ColumnHeader pWard;
        private ColumnHeader pSentBy;
        private ColumnHeader pUploadState;
        private ColumnHeader pOrderState;
        private ColumnHeader pFileName;
        private ColumnHeader pResubmittedBy;
        private ColumnHeader pResubmittedDate;
        private ColumnHeader pReversedBy;
        private ColumnHeader pDateReversed;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pFrom = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.pTo = new System.Windows.Forms.DateTimePicker();
            this.btnSearch = new Syncfusion.Windows.Forms.ButtonAdv();
            this.pTurnOnAutoRefresh = new System.Windows.Forms.CheckBox();
            this.lbExportFolder = new System.Windows.Forms.Label();
            this.btnOpenExportFolder = new Syncfusion.Windows.Forms.ButtonAdv();
            this.lbInfo = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pnButtons = new System.Windows.Forms.Panel();
            this.lbManualUpload = new System.Windows.Forms.Label();
            this.btnResbumit = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnReverse = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnUploadManually = new Syncfusion.Windows.Forms.ButtonAdv();
            this.tmAutoRefresh = new System.Windows.Forms.Timer(this.components);
            this.pResult = new System.Windows.Forms.ListView();
            this.pDateSent = new System.Windows.Forms.ColumnHeader();
            this.pPackType = new System.Windows.Forms.ColumnHeader();
            this.pBatchID = new System.Windows.Forms.ColumnHeader();
            this.pFacility = new System.Windows.Forms.ColumnHeader();
            this.pWard = new System.Windows.Forms.ColumnHeader();
            this.pSentBy = new System.Windows.Forms.ColumnHeader();
            this.pUploadState = new System.Windows.Forms.ColumnHeader();
            this.pOrderState = new System.Windows.Forms.ColumnHeader();
            this.pFileName = new System.Windows.Forms.ColumnHeader();
            this.pResubmittedBy = new System.Windows.Forms.ColumnHeader();
            this.pResubmittedDate = new System.Windows.Forms.ColumnHeader();
            this.pReversedBy = new System.Windows.Forms.ColumnHeader();
            this.pDateReversed = new System.Windows.Forms.ColumnHeader();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.pFrom);
            this.flowLayoutPanel1.Controls.Add(this.label3);
            this.flowLayoutPanel1.Controls.Add(this.pTo);
            this.flowLayoutPanel1.Controls.Add(this.btnSearch);
            this.flowLayoutPanel1.Controls.Add(this.pTurnOnAutoRefresh);
            this.flowLayoutPanel1.Controls.Add(this.lbExportFolder);
            this.flowLayoutPanel1.Controls.Add(this.btnOpenExportFolder);
            this.flowLayoutPanel1.Controls.Add(this.lbInfo);
            this.flowLayoutPanel1.Controls.Add(this.label5);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1113, 29);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 29);
            this.label1.TabIndex = 0;
            this.label1.Text = "Order History";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(113, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 29);
            this.label2.TabIndex = 1;
            this.label2.Text = "From";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pFrom
            // 
            this.pFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pFrom.Location = new System.Drawing.Point(155, 3);
            this.pFrom.Name = "pFrom";
            this.pFrom.Size = new System.Drawing.Size(102, 21);
            this.pFrom.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(263, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 29);
            this.label3.TabIndex = 4;
            this.label3.Text = "To";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTo
            // 
            this.pTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pTo.Location = new System.Drawing.Point(289, 3);
            this.pTo.Name = "pTo";
            this.pTo.Size = new System.Drawing.Size(106, 21);
            this.pTo.TabIndex = 3;
            // 
            // btnSearch
            // 
            this.btnSearch.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2016Colorful;
            this.btnSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.btnSearch.BeforeTouchSize = new System.Drawing.Size(75, 23);
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.IsBackStageButton = false;
            this.btnSearch.Location = new System.Drawing.Point(401, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 5;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // pTurnOnAutoRefresh
            // 
            this.pTurnOnAutoRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pTurnOnAutoRefresh.AutoSize = true;
            this.pTurnOnAutoRefresh.Location = new System.Drawing.Point(482, 3);
            this.pTurnOnAutoRefresh.Name = "pTurnOnAutoRefresh";
            this.pTurnOnAutoRefresh.Size = new System.Drawing.Size(137, 23);
            this.pTurnOnAutoRefresh.TabIndex = 6;
            this.pTurnOnAutoRefresh.Text = "Turn on auto refresh";
            this.pTurnOnAutoRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTurnOnAutoRefresh.UseVisualStyleBackColor = true;
            this.pTurnOnAutoRefresh.CheckedChanged += new System.EventHandler(this.pTurnOnAutoRefresh_CheckedChanged);
            // 
            // lbExportFolder
            // 
            this.lbExportFolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbExportFolder.AutoSize = true;
            this.lbExportFolder.Location = new System.Drawing.Point(625, 0);
            this.lbExportFolder.Name = "lbExportFolder";
            this.lbExportFolder.Size = new System.Drawing.Size(79, 29);
            this.lbExportFolder.TabIndex = 8;
            this.lbExportFolder.Text = "Export Folder";
            this.lbExportFolder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOpenExportFolder
            // 
            this.btnOpenExportFolder.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2016Colorful;
            this.btnOpenExportFolder.BackColor = System.Drawing.Color.DarkGray;
            this.btnOpenExportFolder.BeforeTouchSize = new System.Drawing.Size(91, 23);
            this.btnOpenExportFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenExportFolder.ForeColor = System.Drawing.Color.White;
            this.btnOpenExportFolder.IsBackStageButton = false;
            this.btnOpenExportFolder.Location = new System.Drawing.Point(710, 3);
            this.btnOpenExportFolder.Name = "btnOpenExportFolder";
            this.btnOpenExportFolder.Size = new System.Drawing.Size(91, 23);
            this.btnOpenExportFolder.TabIndex = 107;
            this.btnOpenExportFolder.Text = "Open Folder";
            this.btnOpenExportFolder.Click += new System.EventHandler(this.btnOpenExportFolder_Click);
            // 
            // lbInfo
            // 
            this.lbInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbInfo.AutoSize = true;
            this.lbInfo.ForeColor = System.Drawing.Color.Brown;
            this.lbInfo.Location = new System.Drawing.Point(807, 0);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(37, 29);
            this.lbInfo.TabIndex = 7;
            this.lbInfo.Text = "lbInfo";
            this.lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(850, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(250, 29);
            this.label5.TabIndex = 108;
            this.label5.Text = "Double click on an order to open the PDF file";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnButtons
            // 
            this.pnButtons.Controls.Add(this.lbManualUpload);
            this.pnButtons.Controls.Add(this.btnResbumit);
            this.pnButtons.Controls.Add(this.btnReverse);
            this.pnButtons.Controls.Add(this.btnUploadManually);
            this.pnButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnButtons.Location = new System.Drawing.Point(994, 29);
            this.pnButtons.Name = "pnButtons";
            this.pnButtons.Size = new System.Drawing.Size(119, 461);
            this.pnButtons.TabIndex = 2;
            // 
            // lbManualUpload
            // 
            this.lbManualUpload.Location = new System.Drawing.Point(18, 213);
            this.lbManualUpload.Name = "lbManualUpload";
            this.lbManualUpload.Size = new System.Drawing.Size(91, 66);
            this.lbManualUpload.TabIndex = 7;
            this.lbManualUpload.Text = "System will attempt to send new and failed orders.";
            // 
            // btnResbumit
            // 
            this.btnResbumit.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2016Colorful;
            this.btnResbumit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.btnResbumit.BeforeTouchSize = new System.Drawing.Size(77, 35);
            this.btnResbumit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResbumit.ForeColor = System.Drawing.Color.White;
            this.btnResbumit.IsBackStageButton = false;
            this.btnResbumit.Location = new System.Drawing.Point(16, 47);
            this.btnResbumit.Name = "btnResbumit";
            this.btnResbumit.Size = new System.Drawing.Size(77, 35);
            this.btnResbumit.TabIndex = 1;
            this.btnResbumit.Text = "Resubmit";
            this.btnResbumit.Click += new System.EventHandler(this.btnResbumit_Click);
            // 
            // btnReverse
            // 
            this.btnReverse.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2016Colorful;
            this.btnReverse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.btnReverse.BeforeTouchSize = new System.Drawing.Size(77, 35);
            this.btnReverse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReverse.ForeColor = System.Drawing.Color.White;
            this.btnReverse.IsBackStageButton = false;
            this.btnReverse.Location = new System.Drawing.Point(16, 6);
            this.btnReverse.Name = "btnReverse";
            this.btnReverse.Size = new System.Drawing.Size(77, 35);
            this.btnReverse.TabIndex = 0;
            this.btnReverse.Text = "Reverse";
            this.btnReverse.Click += new System.EventHandler(this.btnReverse_Click);
            // 
            // btnUploadManually
            // 
            this.btnUploadManually.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2016Colorful;
            this.btnUploadManually.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.btnUploadManually.BeforeTouchSize = new System.Drawing.Size(75, 61);
            this.btnUploadManually.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUploadManually.ForeColor = System.Drawing.Color.White;
            this.btnUploadManually.IsBackStageButton = false;
            this.btnUploadManually.Location = new System.Drawing.Point(18, 145);
            this.btnUploadManually.Name = "btnUploadManually";
            this.btnUploadManually.Size = new System.Drawing.Size(75, 61);
            this.btnUploadManually.TabIndex = 6;
            this.btnUploadManually.Text = "Initiate Upload Manually";
            this.btnUploadManually.Click += new System.EventHandler(this.btnUploadManually_Click);
            // 
            // tmAutoRefresh
            // 
            this.tmAutoRefresh.Interval = 10000;
            this.tmAutoRefresh.Tick += new System.EventHandler(this.tmAutoRefresh_Tick);
            // 
            // pResult
            // 
            this.pResult.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.pResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.pDateSent,
            this.pPackType,
            this.pBatchID,
            this.pFacility,
            this.pWard,
            this.pSentBy,
            this.pUploadState,
            this.pOrderState,
            this.pFileName,
            this.pResubmittedBy,
            this.pResubmittedDate,
            this.pReversedBy,
            this.pDateReversed});
            this.pResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pResult.FullRowSelect = true;
            this.pResult.GridLines = true;
            this.pResult.HotTracking = true;
            this.pResult.HoverSelection = true;
            this.pResult.Location = new System.Drawing.Point(0, 29);
            this.pResult.MultiSelect = false;
            this.pResult.Name = "pResult";
            this.pResult.Size = new System.Drawing.Size(994, 461);
            this.pResult.TabIndex = 5;
            this.pResult.UseCompatibleStateImageBehavior = false;
            this.pResult.View = System.Windows.Forms.View.Details;
            this.pResult.DoubleClick += new System.EventHandler(this.pResult_DoubleClick);
            // 
            // pDateSent
            // 
            this.pDateSent.Text = "Date Sent";
            this.pDateSent.Width = 110;
            // 
            // pPackType
            // 
            this.pPackType.Text = "Pack Type";
            this.pPackType.Width = 80;
            // 
            // pBatchID
            // 
            this.pBatchID.Text = "Batch";
            // 
            // pFacility
            // 
            this.pFacility.Text = "Facility";
            this.pFacility.Width = 180;
            // 
            // pWard
            // 
            this.pWard.Text = "Ward";
            this.pWard.Width = 80;
            // 
            // pSentBy
            // 
            this.pSentBy.Text = "Sent By";
            this.pSentBy.Width = 110;
            // 
            // pUploadState
            // 
            this.pUploadState.Text = "Upload";
            this.pUploadState.Width = 70;
            // 
            // pOrderState
            // 
            this.pOrderState.Text = "State";
            // 
            // pFileName
            // 
            this.pFileName.Text = "File Name";
            this.pFileName.Width = 180;
            // 
            // pResubmittedBy
            // 
            this.pResubmittedBy.Text = "Resubmitted By";
            this.pResubmittedBy.Width = 110;
            // 
            // pResubmittedDate
            // 
            this.pResubmittedDate.Text = "Resubmitted Date";
            this.pResubmittedDate.Width = 110;
            // 
            // pReversedBy
            // 
            this.pReversedBy.Text = "Reversed By";
            this.pReversedBy.Width = 110;
            // 
            // pDateReversed
            // 
            this.pDateReversed.Text = "Date Reversed";
            this.pDateReversed.Width = 110;
            // 
            // uOrderHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pResult);
            this.Controls.Add(this.pnButtons);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uOrderHistory";
            this.Size = new System.Drawing.Size(1113, 490);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.pnButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        /// <summary>
        /// Shared scratch list for one reversal: btnReverse_Click clears it, trackVPB fills it and
        /// updateVPBBalance reads it.
        /// </summary>
        List<VPB_History> vpbList = new List<VPB_History>();
        public uOrderHistory(fmPPP _fm)
        {
            InitializeComponent();
            fmMain = _fm;
            showStatus("");
            lbExportFolder.Text = String.Format("Folder for orders: {0}", fmPPP.userSettings.SachetDATFileExportFolder);
            // A DateTimePicker starts at the current date and time, so the default search covers
            // the last seven days up to now.
            pFrom.Value = pTo.Value.AddDays(-7);

            if (fmPPP.userSettings.ForBelveNix)
            {
                // Matching is by substring of the comma-separated text, so a column is hidden when
                // its whole header text appears anywhere in that string, such as "Upload" or
                // "Resubmitted Date".
                for (int i = 0; i < pResult.Columns.Count; i++)
                    if ("Upload, Resubmitted By, Resubmitted Date".Contains(pResult.Columns[i].Text))
                        pResult.Columns[i].Width = 0;
            }
            // The first search runs before ACL and permissions are applied, so the list is filled
            // however the controls end up restricted.
            doSearch(pFrom.Value, pTo.Value);
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);

            //Apply permission
            Permission uPermission = new Permission(this, fmPPP.userSettings.ForBelveNix, (fmPPP.userSettings.ForCybeLix == true));

            uPermission.ApplyPermissions(this);
        }

        private void showStatus(String msg)
        {
            lbInfo.Text = msg;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            showStatus("");
            doSearch(pFrom.Value, pTo.Value);
        }

        private void doSearch(DateTime fromDate, DateTime toDate)
        {
            // The list is cleared only after the query returns, so if FindAll throws, the previous
            // rows stay on screen.
            SachetOrder[] data = SachetOrder.FindAll(fromDate.ToStartOfDay(), toDate.ToEndOfDay());
            pResult.Items.Clear();

            foreach (SachetOrder item in data)
            {
                DateTime dateSent = item.DateSent;
                ListViewItem li = new ListViewItem(dateSent.ToString("dd/MM/yy HH:mm"));
                // Action handlers cast this Tag back to SachetOrder, so every row must carry one.
                li.Tag = item;
                // Sub-items must be added in column order: Pack Type, Batch, Facility, Ward, Sent
                // By, Upload, State, File Name, Resubmitted By, Resubmitted Date, Reversed By,
                // Date Reversed.
                li.SubItems.Add(item.PackTypeDescription);
                li.SubItems.Add(item.BatchID.ToString());
                li.SubItems.Add(item.Facility.Name);
                li.SubItems.Add(item.Ward);
                li.SubItems.Add(item.Sender.FullName);

                li.SubItems.Add(item.UploadStateDescription);
                // The Upload column width is set again on every row, so a search keeps it hidden
                // for BelveNix even if the user resized it.
                if (fmPPP.userSettings.ForBelveNix)
                {
                    pUploadState.Width = 0;
                }
                else
                {
                    pUploadState.Width = 70;
                }
                li.SubItems.Add(item.OrderStateDescription);
                li.SubItems.Add(item.FileName);
                // Two blanks are added when there is no resubmitter, which keeps the Reversed By
                // and Date Reversed values under their own headers.
                if (item.ResubmittedBy != null)
                {
                    li.SubItems.Add(item.ResubmittedBy.FullName);
                    li.SubItems.Add(item.DateResubmitted.ToString("dd/MM/yy HH:mm"));
                }
                else
                {
                    li.SubItems.Add("");
                    li.SubItems.Add("");
                }
                // No blanks are needed here because these are the last two columns.
                if (item.ReversedBy != null)
                {
                    li.SubItems.Add(item.ReversedBy.FullName);
                    li.SubItems.Add(item.DateReversed.ToString("dd/MM/yy HH:mm"));
                }

                // The row colour shows the upload state: green for new, yellow for uploading,
                // salmon for failed, and white for uploaded or any other value.
                if (item.UploadState == SachetOrder.NEW_ORDER)
                    li.BackColor = Color.LightGreen;
                else if (item.UploadState == SachetOrder.UPLOADING)
                    li.BackColor = Color.LightYellow;
                else if (item.UploadState == SachetOrder.UPLOADED)
                    li.BackColor = Color.White;
                else if (item.UploadState == SachetOrder.FAILED)
                    li.BackColor = Color.LightSalmon;
                else
                    li.BackColor = Color.White;

                pResult.Items.Add(li);
            }
        }

        private void btnUploadManually_Click(object sender, EventArgs e)
        {
            fmMain.UploadSachetOrders();
            showStatus("Request to upload sent!");
            // The list is refreshed right after the upload request, whatever state the orders are
            // in at that moment.
            doSearch(pFrom.Value, pTo.Value);
        }

        private void tmAutoRefresh_Tick(object sender, EventArgs e)
        {
            // Stopping and restarting the timer makes the ten-second interval count from the end
            // of the search rather than from the previous tick.
            tmAutoRefresh.Stop();
            showStatus("");
            doSearch(pFrom.Value, pTo.Value);
            tmAutoRefresh.Start();
        }

        private void pTurnOnAutoRefresh_CheckedChanged(object sender, EventArgs e)
        {
            tmAutoRefresh.Enabled = pTurnOnAutoRefresh.Checked;
        }

        private void btnReverse_Click(object sender, EventArgs e)
        {
            showStatus("");
            // MultiSelect is off, so the first selected item is the only one.
            if (pResult.SelectedItems.Count == 0)            
                return;            
            SachetOrder item = (SachetOrder)pResult.SelectedItems[0].Tag;
            // Reversing twice would subtract the same quantities from the balances a second time,
            // so reversed orders are refused.
            if (item.OrderState == SachetOrder.REVERSED)
            {
                MessageBox.Show("This order is already been reversed.\nYou cannot reverse it again!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Confirm reversal
            if (fmPPP.userSettings.ForBelveNix)
            {
                if (MessageBox.Show("Please contact BelveNix Packing Station before reverse this order.", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }
            else if (MessageBox.Show(String.Format("Please contact CybeLix Customer Service on 1300 555 010 to confirm if this {0} can be reversed?", item.FileName), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            // Content holds the order as JSON; its lines are turned back into balance additions
            // for the same patients and drugs.
            SmartmedDATFile order = JsonConvert.DeserializeObject<SmartmedDATFile>(item.Content);
            // Entries left from an earlier reversal are cleared here so they are not applied
            // again.
            vpbList.Clear();
            foreach (SmartmedDATLine line in order.Lines)
            {
                trackVPB(VPB_History.Addition(line.patient,
                                                                 line.prescription,
                                                                 line.adminDate,
                                                                 line.adminTime,
                                                                 (short)line.timeslot,
                                                                 line.dose,
                                                                 order));
            }
            // Balances are updated before the order state is saved, so if the update throws, the
            // order is not marked reversed.
            updateVPBBalance(order.Facility, vpbList);
            item.OrderState = SachetOrder.REVERSED;
            item.ReversedBy = fmPPP.userSettings.CurrentUser;
            item.DateReversed = DateTime.Now;
            item.SmartSave();
            showStatus("Order reversed");
            MessageBox.Show(String.Format("File {0} has been reversed and balances have been updated.", item.FileName), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            doSearch(pFrom.Value, pTo.Value);
        }

        /// <summary>
        /// Sums the quantity for each patient and drug pair, scales the sum by the facility's
        /// packing cycle and writes it back negated. For example, two entries for patient 12 and
        /// drug ABC with quantities 3 and 5 give the key "-12-ABC-" and a total of 8. With cycle
        /// "F", 4 is used and -4 is passed for each of those two entries.
        /// </summary>
        private void updateVPBBalance(Facility facility, List<VPB_History> vpbList)
        {
            Dictionary<String, double> group = new Dictionary<string, double>();
            String key;
            foreach (VPB_History item in vpbList)
            {
                key = String.Format("-{0}-{1}-", item.PatientNumber, item.DrugCode);
                if (group.ContainsKey(key))
                    group[key] = group[key] + item.Qty;
                else
                    group.Add(key, item.Qty);
            }
            double bal, newBal;
            // The loop runs over every entry rather than every key, so a pair with several entries
            // is written once per entry, each time with the same scaled total.
            foreach (VPB_History item in vpbList)
            {
                key = String.Format("-{0}-{1}-", item.PatientNumber, item.DrugCode);
                bal = group[key];
                newBal = bal;
                // A cycle of "F" halves the total and "M" quarters it; any other value keeps the
                // full total.
                if (facility.PackingCycle == "F")
                    newBal = bal / 2;
                if (facility.PackingCycle == "M")
                    newBal = bal / 4;
                VPB_Balance.UpdateVPBBalanceToDB(item, item.PatientNumber, newBal * (-1), fmPPP.userSettings.FredDataBaseFolder);
            }
        }

        /// <summary>
        /// Adds a VPB_History object to a list which is created during the Addition process.
        /// </summary>
        /// <param name="v">VPB_History for one drug detail item</param>
        private void trackVPB(VPB_History v)
        {
            // VPB_History.Addition can hand back null; those results are dropped, so they never
            // reach the balance update.
            if (v == null) return;
            vpbList.Add(v);
        }

        private void btnResbumit_Click(object sender, EventArgs e)
        {
            showStatus("");
            if (pResult.SelectedItems.Count == 0)
                return;
            SachetOrder item = (SachetOrder)pResult.SelectedItems[0].Tag;
            if (item.OrderState == SachetOrder.REVERSED)
            {
                MessageBox.Show("This order is already been reversed.\nYou cannot resubmit it!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Resubmitting is allowed only for orders that have been uploaded and are not
            // reversed.
            if (item.UploadState != SachetOrder.UPLOADED)
            {
                MessageBox.Show("Only uploaded order can be resubmitted.\nYou cannot resubmit this order!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Are you sure you want to resubmit this order?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            // Setting the upload state back to NEW_ORDER puts the order among the new orders that
            // the manual upload label says the system will attempt to send.
            item.UploadState = SachetOrder.NEW_ORDER;
            item.ResubmittedBy = fmPPP.userSettings.CurrentUser;
            item.DateResubmitted = DateTime.Now;
            item.OrderState = SachetOrder.RESUBMITTED;
            // The order is saved before the upload is requested, so the stored record already
            // carries the new state.
            item.SmartSave();
            fmMain.UploadSachetOrders();
            doSearch(pFrom.Value, pTo.Value);
        }

        private void btnOpenExportFolder_Click(object sender, EventArgs e)
        {
            // If the folder does not exist, the click does nothing and shows no message.
            if (!Directory.Exists(fmPPP.userSettings.SachetDATFileExportFolder)) return;
            string winDir = Environment.GetEnvironmentVariable("WINDIR");
            Process prc = new Process();
            prc.StartInfo.FileName = winDir + @"\explorer.exe";
            // The folder path is wrapped in quotes so that a path with spaces reaches explorer.exe
            // as one argument.
            string P1 = String.Format(@"""{0}""", fmPPP.userSettings.SachetDATFileExportFolder);
            prc.StartInfo.Arguments = P1;
            prc.Start();
        }

        /// <summary>
        /// Export this order from a json string to a PDF file and then open the PDF file.
        /// </summary>
        private void pResult_DoubleClick(object sender, EventArgs e)
        {
            if (pResult.SelectedItems.Count == 0)
                return;
            SachetOrder item = (SachetOrder)pResult.SelectedItems[0].Tag;
            try
            {
                Cursor = Cursors.WaitCursor;

                //DeserializeFrom a string content
                SmartmedDATFile order = JsonConvert.DeserializeObject<SmartmedDATFile>(item.Content);
                
                //Export
                string path = OrderPDFFile.GenerateReport(fmPPP.userSettings, order, item);
                // The path returned by GenerateReport is started as a process, so the system opens
                // the generated file.
                Process myProcess = new Process();
                myProcess.StartInfo.FileName = path;
                myProcess.Start();
                
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // The wait cursor is reset here as well, because the reset in the try block is
                // skipped when an exception is thrown.
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


    }
}
