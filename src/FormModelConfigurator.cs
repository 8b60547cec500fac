/*
 * Lets a user draw, select and tune sealer inspection ROIs on a copy of a model, one sample timing
 * at a time. Picking a timing in cbbImages loads each camera's colour image and a gray copy.
 * ResetCrrROI then redraws the model view with ProcessVizImg and reruns every ROI near that timing
 * with ProcessCurrent. ProcessCurrent plots widths on one graph per camera and draws the results
 * on copies of the colour images. Mouse handlers on the camera views edit ROIConfig.Region, those
 * on ivModel edit VizRegion, and shortcuts and buttons add, delete, cache or auto-threshold ROIs.
 * The shared fields _crrROI, _selectedROI and _prevROI are read by most handlers, which then
 * redraw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Abeo.Controls;
using LotusAPI;
using LotusAPI.Controls.Graph;
using LotusAPI.Math;
using LotusAPI.MV;
using Image = LotusAPI.MV.Image;

namespace WELDEFEN.App.FixedCamSealerInspection
{
    public partial class FormModelConfigurator : Form
    {
        /// <summary>
        /// Mouse position from the last middle-button press or drag step, used to compute how far a
        /// dragged ROI moves.
        /// </summary>
        Point2f _lastPos;

        void ExitWithError(string err_msg)
        {
            DialogUtils.ShowErrMsg(err_msg);
            // Called before the handle exists, where Close would dispose the form under the
            // caller's ShowDialog, so the form closes as soon as it loads.
            Load += (s, e) => Close();
        }

        #region Properties

        /// <summary>
        /// Holds the copy edited by this dialog, so the result is read from here after the dialog
        /// closes.
        /// </summary>
        public ModelConfig Model { get; internal set; } = new ModelConfig();

        /// <summary>
        /// Model image that every ProcessVizImg call clones before drawing, so earlier outlines
        /// never build up on it.
        /// </summary>
        Image _modelimg = null;
        /// <summary>
        /// Gray images per camera for the current timing, fed to the detectors; the list position
        /// is the camera index.
        /// </summary>
        List<Image> _crrImgs = new List<Image>();
        /// <summary>
        /// Colour images per camera for the current timing; ProcessCurrent draws only on clones of
        /// these.
        /// </summary>
        List<Image> _crrVizImgs = new List<Image>();
        /// <summary>
        /// Holds only the two camera views, so IndexOf gives the camera index and gives -1 for
        /// ivModel.
        /// </summary>
        List<AdvancedImageView> _imgviews = new List<AdvancedImageView>();
        List<GraphView> _graphs = new List<GraphView>();
        /// <summary>
        /// ROI being drawn but not yet added to Model.ROIs; null when nothing is being drawn.
        /// </summary>
        ROIConfig _crrROI = null;
        /// <summary>
        /// ROI highlighted in both views and bound to the property grids; it can be a stored ROI or
        /// _crrROI.
        /// </summary>
        ROIConfig _selectedROI = null;
        /// <summary>
        /// Last added or picked ROI, whose end point a Ctrl+left click uses as the start of the
        /// next ROI.
        /// </summary>
        ROIConfig _prevROI = null;
        double _crrTiming = 0;
        /// <summary>
        /// Thresholds measured on the selected ROI in the last ProcessROI run, copied into it by
        /// AutoThreshold.
        /// </summary>
        double _thresholdLower = 5;
        double _thresholdUpper = 50;
        /// <summary>
        /// JSON template for new ROIs, filled by ResetCrrROI or CacheSelectedROISetting, so new
        /// ROIs take the detector settings of the last one.
        /// </summary>
        Json _lastRoiConfig = new Json();

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the views and graphs, copies the model and loads its samples, the model image and
        /// the timing list; any failure is logged and the form closes itself.
        /// </summary>
        public FormModelConfigurator(ModelConfig model)
        {
            InitializeComponent();
            try
            {
                // ivCam1 is camera 0 and ivCam2 camera 1, matching CameraIndex and the graph order
                // in _graphs.
                _imgviews.AddRange(new[] { ivCam1, ivCam2 });
                _graphs = new List<GraphView> { graph1, graph2 };
                _graphs.ForEach(x =>
                {
                    // ProcessROI uses series by position: 0 is the measured width, 1 the lower
                    // limit and 2 the upper limit, so the order of these adds must not change.
                    x.Series.Add(new Series("Width", Global.Color_Width, 2, Symbol.None, DashStyle.Solid));
                    x.Series.Add(new Series("MinWidth", Global.Color_LowerLimit, 2, Symbol.None, DashStyle.Dash));
                    x.Series.Add(new Series("MaxWidth", Global.Color_UpperLimit, 2, Symbol.None, DashStyle.Dash));
                });

                Model = JsonUtils.Clone(model);
                Model.LoadSamples();
                // Must be loaded before SelectedIndex is set below, because that set runs the
                // redraw that clones _modelimg.
                _modelimg = Image.FromFile(Model.ModelImageFile);

                cbbImages.Items.Clear();
                int idx = 0;
                // Labels the timings in order, e.g. a first timing of 12.5 shows as "[0]
                // T=12.500ms".
                cbbImages.Items.AddRange(Model.Timings.Select(x => $"[{idx++}] T={x:0.000ms}").ToArray());
                // Raises cbbImages_SelectedIndexChanged, which loads the first images and draws
                // both views; with no timings this throws and the catch closes the form.
                cbbImages.SelectedIndex = 0;

                //Apply Viewer Settings
                ivCam1.EnableZoomPan = ivCam2.EnableZoomPan = ivModel.EnableZoomPan = false;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                ExitWithError(ex.Message);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Ends the current drawing and clears the selection, keeping the unfinished ROI's settings
        /// as the template for the next one, then redraws both views.
        /// </summary>
        void ResetCrrROI()
        {
            try
            {
                if (_crrROI != null)
                    _lastRoiConfig = JsonUtils.ToJson(_crrROI);
                _crrROI = null;
                _selectedROI = null;
                ProcessVizImg();
                ProcessCurrent();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Loads the images of the chosen timing; Model.ImageFiless is indexed by camera then by
        /// timing.
        /// </summary>
        void cbbImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _crrImgs.Clear();
                _crrVizImgs.Clear();
                int idx = cbbImages.SelectedIndex;
                _crrTiming = Model.Timings[idx];
                for (int i = 0; i < Global.CameraCount; i++)
                {
                    _crrVizImgs.Add(Image.FromFile(Model.ImageFiless[i][idx]));
                    // Gray copy made from the colour image, so both lists stay the same length and
                    // order.
                    _crrImgs.Add(_crrVizImgs[i].ToGray());
                }
                ResetCrrROI();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Switches the combo to the first timing within the allowed error of timing; if nothing
        /// matches, nothing changes.
        /// </summary>
        void SelectTiming(double timing)
        {
            try
            {
                for (int i = 0; i < Model.Timings.Count; i++)
                {
                    if (Math.Abs(Model.Timings[i] - timing) < (int)Global.Setting.MaxTimingError)
                    {
                        // Setting SelectedIndex to its current value raises no event, so the
                        // handler is called directly here to reload and redraw anyway.
                        if (cbbImages.SelectedIndex == i)
                            cbbImages_SelectedIndexChanged(null, null);
                        else cbbImages.SelectedIndex = i;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Stores _crrROI itself in Model.ROIs when it is valid, makes it the anchor for Ctrl-click
        /// chaining and starts a fresh drawing; an invalid or missing ROI shows an error instead.
        /// </summary>
        void AddCrrROI()
        {
            try
            {
                if (_crrROI == null || !_crrROI.Valid)
                    throw new Exception(Global.Strings.Error_InvalidROI);
                if (Model.ROIs == null)
                    Model.ROIs = new List<ROIConfig>();
                Model.ROIs.Add(_crrROI);
                _prevROI = _crrROI;
                ResetCrrROI();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                DialogUtils.ShowErrMsg(ex.Message);
            }
        }
        #endregion

        #region Model Processing

        /// <summary>
        /// Redraws the model view: all stored viz regions, then the one being drawn once valid,
        /// then the selected one last so its thicker outline shows on top.
        /// </summary>
        void ProcessVizImg()
        {
            try
            {
                var vimg = _modelimg.Clone() as Image;
                Model.ROIs?.ForEach(x => x.VizRegion.Draw(vimg, Global.Color_ROI));
                if (_crrROI != null && _crrROI.VizRegionValid)
                {
                    _crrROI.VizRegion.Draw(vimg, Global.Color_ROI);
                }
                if (_selectedROI != null)
                {
                    _selectedROI.VizRegion.Draw(vimg, Global.Color_SelectedROI, 2, true);
                }

                ivModel.SetImage(vimg);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Runs roi's detector on the gray image, plots each found sealer at x0 + Position and
        /// draws it green when its length lies in the ROI's inclusive range, red otherwise. With
        /// limits 5 and 50, lengths 5 and 50 pass and 51 fails.
        /// </summary>
        void ProcessROI(ROIConfig roi, Image img, Image cimg, int x0)
        {
            var results = roi.Detector.Apply(img, new RectangleRegion[] { roi.Region }, cimg);

            var graph = _graphs[roi.CameraIndex];
            // Only one region is passed to Apply, so results[0] holds every sealer found for this
            // ROI.
            var sealers = results[0];
            int nGood = 0;
            for (int i = 0; i < sealers.Length; i++)
            {
                var xp = x0 + sealers[i].Position;
                graph.Series[0].Add(xp, sealers[i].Length);
                graph.Series[1].Add(xp, roi.ThresholdLower);
                graph.Series[2].Add(xp, roi.ThresholdUpper);

                var isOK = sealers[i].Length >= roi.ThresholdLower && sealers[i].Length <= roi.ThresholdUpper;
                sealers[i].Draw(cimg, roi.Region, isOK ? Color.Lime : Color.Red, roi.Detector.Step / 2);
                if (isOK)
                    nGood++;
            }
            // Fraction of sealers within limits, e.g. 8 good out of 10 gives 0.8.
            roi.LengthRate = (double)nGood/sealers.Length;
            graph.AutoScaleAxes();

            //Draw ROI & Limit
            roi.Region.Draw(cimg, Global.Color_ROI);
            if (roi.ShowLimit)
            {
                roi.MaxRangeRect.Draw(cimg, Global.Color_UpperLimit);
                roi.MinRangeRect.Draw(cimg, Global.Color_LowerLimit);
            }
            if (roi == _selectedROI)
            {
                roi.Region.Draw(cimg, Global.Color_SelectedROI, 2, true);
                // Only for the selected ROI, the min and max sealer lengths of this shot are
                // stored for AutoThreshold (Ctrl+T). When nothing was found, the last ones stay.
                if (sealers.Length > 0)
                    _thresholdLower = _thresholdUpper = sealers[0].Length;
                foreach (var sealer in sealers)
                {
                    _thresholdLower = Math.Min(_thresholdLower, sealer.Length);
                    _thresholdUpper = Math.Max(_thresholdUpper, sealer.Length);
                }
                // The lower value never drops below ROIConfig.MinThreshold, even when a shorter
                // sealer was measured.
                _thresholdLower = Math.Max(ROIConfig.MinThreshold, _thresholdLower);
            }
        }

        /// <summary>
        /// Re-runs detection for every stored ROI within the timing error of the current timing and
        /// for the ROI being drawn, then shows the annotated clones in the camera views.
        /// </summary>
        void ProcessCurrent()
        {
            try
            {
                var cimgs = _crrVizImgs.Select(x => x.Clone() as Image).ToList();
                // Series are cleared before each run, since ProcessROI only appends points.
                _graphs.ForEach(x =>
                {
                    x.Series.ForEach(y => y.Clear());
                    x.AutoScaleAxes();
                });

                // Each processed ROI takes the next offset, shared by both cameras, so a third
                // matching ROI plots from x0 = 2 whichever graph it lands on.
                int x0 = 0;
                Model.ROIs?.ForEach(x =>
                {
                    if (Math.Abs(x.Timing - _crrTiming) > (int)Global.Setting.MaxTimingError)
                        return;
                    ProcessROI(x, _crrImgs[x.CameraIndex], cimgs[x.CameraIndex], x0++);
                });
                // The ROI being drawn is processed last, so its points follow the stored ones on
                // the graph.
                if (_crrROI != null && _crrROI.RegionValid)
                    ProcessROI(_crrROI, _crrImgs[_crrROI.CameraIndex], cimgs[_crrROI.CameraIndex], x0++);

                for (int i = 0; i < Global.CameraCount; i++)
                {
                    _imgviews[i].SetImage(cimgs[i]);
                }
            }
            catch(Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }
        #endregion

        #region UI Logic

        /// <summary>
        /// Binds the selected ROI and its detector to the two property grids; with no selection the
        /// grids keep what they showed before.
        /// </summary>
        void UpdatePgridView()
        {
            try
            {
                if (_selectedROI == null)
                    return;
                pgrid_Detector.SelectedObject = _selectedROI.Detector;
                pgrid_ROI.SelectedObject = _selectedROI;
            }
            catch(Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        int GetViewIndex(AdvancedImageView sender) => _imgviews.IndexOf(sender);

        /// <summary>
        /// Left button starts or restarts drawing the current ROI in the clicked view, and middle
        /// button picks the stored ROI under the cursor and makes it the selected one.
        /// </summary>
        void ImgView_MouseDown(AdvancedImageView sender, AdvancedImageView.MouseEventArgs e)
        {
            try
            {
                _lastPos = (Point2f)e.LocationF;
                switch (e.Button)
                {
                    case MouseButtons.Left:
                        if (_crrROI == null)
                        {
                            // A null read of the template falls back to a default ROIConfig.
                            _crrROI = JsonUtils.Read<ROIConfig>(_lastRoiConfig) ?? new ROIConfig();
                            _crrROI.Timing = _crrTiming;
                            _crrROI.Validate();
                            // Turns on the detector's debug and sealer-area drawing for the ROI
                            // being drawn.
                            _crrROI.Detector.Debug = _crrROI.Detector.ShowSealerArea = true;
                        }
                        // Exactly Ctrl: the new region starts where the previous ROI's region
                        // ended, so ROIs can be chained end to end.
                        if (ModifierKeys == Keys.Control && _prevROI != null)
                        {
                            if (sender == ivModel)
                                _crrROI.VizRegion.P1 = _crrROI.VizRegion.P2 = _prevROI.VizRegion.P2;
                            else _crrROI.Region.P1 = _crrROI.Region.P2 = _prevROI.Region.P2;
                        }
                        else
                        {
                            var roi = sender == ivModel ? _crrROI.VizRegion : _crrROI.Region;
                            roi.P1 = roi.P2 = (Point2f)e.LocationF;
                        }
                        // Clicks on ivModel leave CameraIndex as it is, because that view belongs
                        // to no camera.
                        if (sender != ivModel)
                            _crrROI.CameraIndex = GetViewIndex(sender);
                        _selectedROI = _crrROI;

                        UpdatePgridView();
                        ProcessVizImg();
                        ProcessCurrent();
                        break;
                    case MouseButtons.Middle:
                        _selectedROI = null;
                        if (sender == ivModel)
                        {
                            var roi = Model.ROIs?.Find(x => x.VizRegion.Contains((Point2f)e.LocationF));
                            if (roi != null)
                            {
                                // Must run before _selectedROI is set, because a timing switch
                                // calls ResetCrrROI, which clears the selection.
                                SelectTiming(roi.Timing);
                                _selectedROI = roi;
                                _prevROI = roi;
                                ProcessCurrent();
                                ProcessVizImg();
                                UpdatePgridView();
                            }
                        }
                        else
                        {
                            for (int i = 0; i < Global.CameraCount; i++)
                                if (sender == _imgviews[i])
                                {
                                    // Only ROIs of this camera near the current timing can be
                                    // picked, matching what ProcessCurrent draws.
                                    var roi = Model.ROIs?.Find(x => Math.Abs(x.Timing - _crrTiming) < (int)Global.Setting.MaxTimingError && x.CameraIndex==i && x.Region.Contains((Point2f)e.LocationF));
                                    if (roi != null)
                                    {
                                        // Drops any unfinished ROI, and clears the selection,
                                        // before the picked one is set below.
                                        ResetCrrROI();
                                        _selectedROI = roi;
                                        _prevROI = roi;
                                        ProcessCurrent();
                                        ProcessVizImg();
                                        UpdatePgridView();
                                    }
                                    break;
                                }

                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Rounds the direction from P1 to P2 toward zero to a multiple of 22.5 degrees while
        /// keeping the length. For a vector (10, 5) at 26.57 degrees, 26.57 / 22.5 truncates to 1,
        /// so the new end is P1 + (10.33, 4.28); -30 degrees becomes -22.5.
        /// </summary>
        void SnapRegionAngle(RectangleRegion roi)
        {
            Point2f vec = roi.P2 - roi.P1;
            double base_angle = 22.5 * System.Math.PI / 180;
            double new_angle = base_angle * (int)(System.Math.Atan2(vec.Y, vec.X) / base_angle);
            var norm = Point2f.Norm(vec);
            vec.X = (float)(norm * System.Math.Cos(new_angle));
            vec.Y = (float)(norm * System.Math.Sin(new_angle));
            roi.P2 = vec + roi.P1;
        }

        /// <summary>
        /// Dragging with the left button moves the end point of the ROI being drawn, snapping the
        /// angle while Shift is held; dragging with the middle button moves the selected region
        /// along with the mouse.
        /// </summary>
        void ImgView_MouseMove(AdvancedImageView sender, AdvancedImageView.MouseEventArgs e)
        {
            try
            {
                switch (e.Button)
                {
                    case MouseButtons.Left:
                        if (_crrROI == null)
                            return;
                        var roi = sender == ivModel ? _crrROI.VizRegion : _crrROI.Region;
                        roi.P2 = (Point2f)e.LocationF;
                        if (sender == ivModel)
                        {
                            _crrROI.VizRegion.P2 = (Point2f)e.LocationF;
                            if (ModifierKeys.HasFlag(Keys.Shift))
                            {
                                SnapRegionAngle(_crrROI.VizRegion);
                            }
                            ProcessVizImg();
                        }
                        else
                        {
                            _crrROI.Region.P2 = (Point2f)e.LocationF;
                            if (ModifierKeys.HasFlag(Keys.Shift))
                            {
                                SnapRegionAngle(_crrROI.Region);
                            }
                            ProcessCurrent();
                        }
                        break;
                    case MouseButtons.Middle:
                        // Only the view of the selected ROI's camera can drag it; ivModel gives
                        // index -1.
                        if (_selectedROI == null || _selectedROI.CameraIndex != _imgviews.IndexOf(sender))
                            return;
                        // Moves by the step since the last event and not from the press point, so
                        // both corners shift by the same amount and the size stays the same.
                        var delta = (Point2f)e.LocationF - _lastPos;
                        _lastPos = (Point2f)e.LocationF;
                        _selectedROI.Region.P1 += delta;
                        _selectedROI.Region.P2 += delta;
                        ProcessCurrent();
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        void ImgView_MouseUp(AdvancedImageView sender, AdvancedImageView.MouseEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        void ImgView_MouseDoubleClick(AdvancedImageView sender, AdvancedImageView.MouseEventArgs e)
        {
            try
            {
                // Refits the image to the view, since zoom and pan are turned off in the
                // constructor.
                sender.AutoScale();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Wheel adjusts the ROI under the cursor, but only when it is the selected one: one unit
        /// of viz width on ivModel, and steps of 5 on the camera views.
        /// </summary>
        void ImgView_MouseWheel(AdvancedImageView sender, AdvancedImageView.MouseEventArgs e)
        {
            try
            {
                //ROI Selection
                if (sender == ivModel)
                {
                    var roi = Model.ROIs?.Find(x => x.VizRegion.Contains((Point2f)e.LocationF));
                    if (roi == null && _crrROI != null && _crrROI.VizRegion.Contains((Point2f)e.LocationF))
                        roi = _crrROI;
                    if (roi == null)
                        return;

                    if (roi != _selectedROI)
                        return;

                    roi?.AddVizROIWidth(e.Delta > 0 ? 1 : -1);
                    ProcessVizImg();
                }
                else
                {
                    int cam_idx = _imgviews.IndexOf(sender);
                    var roi = Model.ROIs?.Find(x => Math.Abs(x.Timing - _crrTiming) < (int)Global.Setting.MaxTimingError && x.CameraIndex == cam_idx && x.Region.Contains((Point2f)e.LocationF));
                    if (roi == null && _crrROI != null && cam_idx == _crrROI.CameraIndex && _crrROI.Region.Contains((Point2f)e.LocationF))
                        roi = _crrROI;
                    if (roi == null)
                        return;

                    if (roi != _selectedROI)
                        return;

                    // Modifier keys must match exactly, so for example Ctrl+Shift falls through to
                    // the region width change.
                    if (ModifierKeys == Keys.Control)
                        roi?.AddLowerThreshold(e.Delta > 0 ? 5 : -5);
                    else if (ModifierKeys == Keys.Shift)
                        roi?.AddUpperThreshold(e.Delta > 0 ? 5 : -5);
                    else if (ModifierKeys == Keys.Alt)
                        roi?.AddLength(e.Delta > 0 ? 5 : -5);
                    else roi?.AddROIWidth(e.Delta > 0 ? 5 : -5);

                    ProcessCurrent();
                    UpdatePgridView();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Handles value changes from both property grids, so any edit reruns detection.
        /// </summary>
        void pgrid_Detector_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            try
            {
                ProcessCurrent();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        void PreviousImage()
        {
            try
            {
                if (cbbImages.SelectedIndex > 0)
                    cbbImages.SelectedIndex--;
            }
            catch(Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }
        void NextImage()
        {
            try
            {
                if (cbbImages.SelectedIndex < cbbImages.Items.Count - 1)
                    cbbImages.SelectedIndex++;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Copies the minimum and maximum lengths from the selected ROI's last ProcessROI run into
        /// its limits and reprocesses; before any run these are 5 and 50.
        /// </summary>
        void AutoThreshold()
        {
            try
            {
                if (_selectedROI != null)
                {
                    _selectedROI.ThresholdLower = _thresholdLower;
                    _selectedROI.ThresholdUpper = _thresholdUpper;
                    ProcessCurrent();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Only ROIs already stored in Model.ROIs can be deleted, and only after the user confirms.
        /// </summary>
        void DeleteSelectedROI()
        {
            try
            {
                var roi = Model.ROIs?.Find(x => x == _selectedROI);
                if (roi != null && DialogUtils.AskForConfirmation(Global.Strings.Ask_ConfirmROIDelete))
                {
                    Model.ROIs.Remove(roi);
                    ResetCrrROI();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// KeyPreview lets the form see keys from all child controls; the event is marked handled
        /// first and unmarked only when no shortcut matched.
        /// </summary>
        void FormModelConfigurator_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                e.Handled = true;
                // Exactly Ctrl is required, so Ctrl+Shift+A and similar reach the plain key switch
                // below.
                if (e.Modifiers == Keys.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.A:
                            AddCrrROI();
                            return;
                        case Keys.Q:
                            PreviousImage();
                            return;
                        case Keys.E:
                            NextImage();
                            return;
                        case Keys.T:
                            AutoThreshold();
                            return;
                        case Keys.C:
                            CacheSelectedROISetting();
                            return;
                    }
                }
                else
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Left:
                            PreviousImage();
                            return;
                        case Keys.Right:
                            NextImage();
                            return;
                        case Keys.Escape:
                            ResetCrrROI();
                            return;
                        case Keys.Delete:
                            DeleteSelectedROI();
                            return;
                    }
                }
                e.Handled = false;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Saves the selected ROI's settings as the template for new ROIs, replacing what
        /// ResetCrrROI stored.
        /// </summary>
        void CacheSelectedROISetting()
        {
            try
            {
                if(_selectedROI != null)
                {
                    _lastRoiConfig = JsonUtils.ToJson(_selectedROI);
                    DialogUtils.ShowInfoMsg(Global.Strings.Info_ROISettingCached);
                }
            }
            catch(Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        void btOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        void btAdd_Click(object sender, EventArgs e) => AddCrrROI();
        void btRemove_Click(object sender, EventArgs e) => DeleteSelectedROI();

        void btClear_Click(object sender, EventArgs e)
        {
            // Both dialogs must agree; the && means permission is asked only after the user has
            // confirmed.
            if (DialogUtils.AskForConfirmation(Global.Strings.Ask_ConfirmClearAllROI)
                && DialogUtils.AskForPermission())
            {
                Model.ROIs?.Clear();
                ResetCrrROI();
                ProcessCurrent();
                ProcessVizImg();
            }
        }
        /// <summary>
        /// Replaces one camera's images for the current view only, from a file the user picks; the
        /// model's files stay as they are, and the next timing change loads them again.
        /// </summary>
        void LoadImage(int idx)
        {
            try
            {
                string filepath = DialogUtils.ShowOpenImageFileDialog($"Open image {idx+1}");
                // An empty path is taken as a cancelled dialog, which leaves the images unchanged.
                if (filepath == "")
                    return;
                var img = Image.FromFile(filepath);
                _crrImgs[idx] = img.ToGray();
                // The colour copy is converted to BGR, and the gray copy feeds detection as in the
                // timing loader.
                _crrVizImgs[idx] = img.ToBGR();
                ProcessCurrent();
            }
            catch(Exception ex)
            {
                Logger.Error(ex.Message);
                DialogUtils.ShowErrMsg(ex.Message);
            }
        }
        void btLoad1_Click(object sender, EventArgs e) => LoadImage(0);
        void btLoad2_Click(object sender, EventArgs e) => LoadImage(1);
        #endregion
    }
}
