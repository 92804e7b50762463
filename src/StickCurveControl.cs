/*
 * Edits the sensitivity curve and dead zone of both sticks of a controller profile, draws each
 * curve as a four-segment graph, and previews live stick positions. The Curve, CurveAdjustment and
 * Deadzone setters feed ApplyLeftStickCurve or ApplyRightStickCurve, which compute three vertices
 * with CalcCurvePoints, send them to the controller while the control is selected, and redraw the
 * graph lines. Controller value changes reach the nested StickCalibrationHandler, which moves the
 * stick dots, highlights the part of the graph the input has reached, and switches the edited
 * stick when the other stick is pushed out past a threshold. The shared flag _isLeftStickActive
 * records which one stick is being previewed, and ApplyChanges copies the edited values into
 * Profile and writes it to the controller.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using NorraLix;
using NorraLix.View;
using System;

/// <summary>
/// 左右スティックのカーブ特性を編集するカスタムプロファイル
/// </summary>
internal class StickCurveControl : CustomProfileBase
{
    #region 座標計算で使われる定数
    /// <summary>
    /// スティック入力値の最小値
    /// </summary>
    private static readonly double AxisMin = ArrayStore.GetDouble(4);

    /// <summary>
    /// スティック入力値の最大値
    /// </summary>
    private static readonly double AxisMax = ArrayStore.GetDouble(22);

    /// <summary>
    /// スティック入力値の中央値
    /// </summary>
    private static readonly double AxisCenter = ArrayStore.GetDouble(16);

    /// <summary>
    /// 無反応区間の値を長さに換算するための除数
    /// </summary>
    private static readonly double DeadzoneDivisor = ArrayStore.GetDouble(14);

    /// <summary>
    /// 無反応区間の円の大きさの係数
    /// </summary>
    private static readonly double EllipseScale = ArrayStore.GetDouble(17);
    #endregion

    #region 初期化
    /// <summary>
    /// 編集元のプロファイルスロットのコントローラーで、グラフと書き込みを準備
    /// </summary>
    public StickCurveControl(ProfileSlotEditor editor) : base(editor)
    {
        // The drawing sizes of the graph, the stick circle and its dot, in pixels; the threshold
        // is a squared distance from the centre on a scale of -1 to 1.
        StickRectangleWidth = 200;
        StickRectangleHeight = 200;
        CapRange = 60;
        PointRadius = 5;
        CapThreshold = 0.25;
        BrushNotWarned = new SolidColorBrush(Microsoft.UI.Colors.Gray);
        BrushWarned = new SolidColorBrush(Microsoft.UI.Colors.DodgerBlue);
        // This must follow the size assignments, because the four stick lines are created as
        // zero-length lines at (CapRange, CapRange), the centre of the stick circle, and would
        // otherwise all start at 0.
        InitializeGraphLines();

        // These two helpers are used by StickCalibrationHandler.ApplyChanges: the applier after a
        // successful write, the switch handler to report a failed one.
        profileApplier = new ProfileApplier();
        switchProfileHandler = new SwitchProfileHandler();

        // Each live stick value of the controller is followed by one of the handler's calls; the
        // Apply button writes the edited curves.
        StickCalibrationHandler handler = new StickCalibrationHandler { Item = this, Editor = editor };
        BindingHelpers.WhenChanged(Controller, c => c.LeftStickX, handler.OnLeftStickXChanged);
        BindingHelpers.WhenChanged(Controller, c => c.LeftStickY, handler.OnLeftStickYChanged);
        BindingHelpers.WhenChanged(Controller, c => c.AdjustedLeftStickX, handler.OnAdjustedLeftStickXChanged);
        BindingHelpers.WhenChanged(Controller, c => c.AdjustedLeftStickY, handler.OnAdjustedLeftStickYChanged);
        BindingHelpers.WhenChanged(Controller, c => c.RightStickX, handler.OnRightStickXChanged);
        BindingHelpers.WhenChanged(Controller, c => c.RightStickY, handler.OnRightStickYChanged);
        BindingHelpers.WhenChanged(Controller, c => c.AdjustedRightStickX, handler.OnAdjustedRightStickXChanged);
        BindingHelpers.WhenChanged(Controller, c => c.AdjustedRightStickY, handler.OnAdjustedRightStickYChanged);
        // ApplyChanges reads and writes Item.Profile directly with no null check, so the command
        // expects a profile to be loaded when it runs.
        Apply = new RelayCommand(handler.ApplyChanges);
    }

    #endregion

    #region プロパティ
    /// <inheritdoc/>
    public override bool IsCustomedFromDevice
    {
        get
        {
            // Curves are compared by reference, so an equal but separate StickProfile instance
            // still counts as a change. When Profile is null, each int comparison is against null
            // and is true, so an unloaded control reports itself as customized.
            return !ReferenceEquals(CurveLeft, Profile?.StickSensitivityPresetCurveLeft) ||
                !ReferenceEquals(CurveRight, Profile?.StickSensitivityPresetCurveRight) ||
                CurveAdjustmentLeft != Profile?.StickSensitivityCurveAdjustmentLeft ||
                CurveAdjustmentRight != Profile?.StickSensitivityCurveAdjustmentRight ||
                DeadzoneLeft != Profile?.StickDeadzoneLeft ||
                DeadzoneRight != Profile?.StickDeadzoneRight;
        }
    }

    /// <inheritdoc/>
    public override bool IsSelected
    {
        get
        {
            return _isSelected;
        }

        set
        {
            // The steps below run on every assignment, even when the value did not change, so
            // setting true twice repeats the refresh and restarts the preview.
            SetField(ref _isSelected, value, StringResources.LookupString(17629));

            if (_isSelected)
            {
                // プロファイル選択の場合
                UpdateRawStickLeft();
                // All four dots are refreshed from the controller's current values, so they are
                // right even if no change events arrived while the control was unselected.
                UpdateAdjustedStickLeft();
                UpdateRawStickRight();
                UpdateAdjustedStickRight();
                Controller.StartLeftStickPreview();
                // Setting the flag before ApplyLeftStickCurve makes that method skip its own
                // switch branch, so the left preview is started once here and not twice.
                _isLeftStickActive = true;
                OnPropertyChanged(StringResources.LookupString(17555));
                OnPropertyChanged(StringResources.LookupString(17583));
                // Sends the left curve to the controller now that _isSelected is true; while
                // unselected, the Apply methods only redraw the graph.
                ApplyLeftStickCurve();
            }
            else
            {
                // プロファイル選択が解除された場合
                Controller.StopStickPreview();
            }
        }
    }

    /// <summary>
    /// 選択できるカーブ特性の一覧
    /// </summary>
    public StickProfile[] Curves
    {
        get
        {
            // Returns the shared StickProfiles.AllProfiles array itself, so the selector's items
            // are the same instances that ReferenceEquals checks elsewhere compare against.
            return StickProfiles.AllProfiles;
        }
    }

    #region コントローラーのキャリブレーション設定用プロパティ
    /// <summary>
    /// 左スティックのカーブ特性
    /// </summary>
    public StickProfile CurveLeft
    {
        get
        {
            return _curveLeft;
        }

        set
        {
            // Comparison is by reference; assigning the instance already held does nothing, not
            // even the adjustment reset below.
            if (!ReferenceEquals(value, _curveLeft))
            {
                _curveLeft = value;

                OnPropertyChanged(StringResources.LookupString(17768));
                ApplyLeftStickCurve();
                // The zero-adjustment graph depends on the curve and dead zone only, so it is
                // redrawn here and in the Deadzone setter but not in the adjustment setter.
                UpdateAdj0GraphLeft();
                // Setting the adjustment here applies the curve again, so the curve sent to the
                // controller ends with adjustment 0. The ApplyLeftStickCurve call above still used
                // the old adjustment. The adjustment setter always reapplies and redraws, even when
                // the value was already 0.
                CurveAdjustmentLeft = 0;
            }
        }
    }

    /// <summary>
    /// 右スティックのカーブ特性
    /// </summary>
    public StickProfile CurveRight
    {
        get
        {
            return _curveRight;
        }

        set
        {
            // Same steps and order as CurveLeft: store, notify, apply with the old adjustment,
            // redraw the zero-adjustment graph, then reset the adjustment, which applies the curve
            // a second time.
            if (!ReferenceEquals(value, _curveRight))
            {
                _curveRight = value;

                OnPropertyChanged(StringResources.LookupString(17714));
                ApplyRightStickCurve();
                UpdateAdj0GraphRight();
                CurveAdjustmentRight = 0;
            }
        }
    }

    /// <summary>
    /// 左スティックのカーブ調整スライダーの有効フラグ
    /// </summary>
    public bool IsEnabledCurveAdjustmentSliderLeft
    {
        get
        {
            // The slider is disabled only for the exact StickProfiles.DefaultProfile instance; any
            // other curve, including one equal to it, enables the slider.
            return !ReferenceEquals(CurveLeft, StickProfiles.DefaultProfile);
        }
    }

    /// <summary>
    /// 右スティックのカーブ調整スライダーの有効フラグ
    /// </summary>
    public bool IsEnabledCurveAdjustmentSliderRight
    {
        get
        {
            return !ReferenceEquals(CurveRight, StickProfiles.DefaultProfile);
        }
    }

    /// <summary>
    /// <see cref="CurveLeft"/>プロパティの値を調整するためのパラメーター
    /// </summary>
    public int CurveAdjustmentLeft
    {
        get
        {
            return _curveAdjustmentLeft;
        }

        set
        {
            // The SetField result is ignored, so the curve is applied and redrawn even when the
            // value is unchanged; the CurveLeft and Reload setters rely on this.
            SetField(ref _curveAdjustmentLeft, value, StringResources.LookupString(24396));

            OnPropertyChanged(StringResources.LookupString(24465));
            ApplyLeftStickCurve();
            // Must come after ApplyLeftStickCurve: UpdateInputGraph copies GraphLinesLeft, so
            // calling it first would highlight the input against the old curve.
            UpdateRawStickLeft();
        }
    }

    /// <summary>
    /// <see cref="CurveRight"/>プロパティの値を調整するためのパラメーター
    /// </summary>
    public int CurveAdjustmentRight
    {
        get
        {
            return _curveAdjustmentRight;
        }

        set
        {
            // Same sequence as CurveAdjustmentLeft; applying the right curve also makes the right
            // stick the edited one.
            SetField(ref _curveAdjustmentRight, value, StringResources.LookupString(8719));

            OnPropertyChanged(StringResources.LookupString(8730));
            ApplyRightStickCurve();
            UpdateRawStickRight();
        }
    }

    /// <summary>
    /// コントローラーが左スティックのニュートラル位置付近からの入力値を無視する距離
    /// </summary>
    public int DeadzoneLeft
    {
        get
        {
            return _deadzoneLeft;
        }

        set
        {
            // ApplyLeftStickCurve converts this value with Convert.ToByte, which throws
            // OverflowException outside 0 to 255, so the dead zone must stay in that range.
            SetField(ref _deadzoneLeft, value, StringResources.LookupString(8917));

            ApplyLeftStickCurve();
            // Both graphs start at the dead zone on the X axis, so the zero-adjustment graph must
            // be redrawn along with the active one.
            UpdateAdj0GraphLeft();
            UpdateRawStickLeft();
        }
    }

    /// <summary>
    /// コントローラーが右スティックのニュートラル位置付近からの入力値を無視する距離
    /// </summary>
    public int DeadzoneRight
    {
        get
        {
            return _deadzoneRight;
        }

        set
        {
            SetField(ref _deadzoneRight, value, StringResources.LookupString(9095));

            ApplyRightStickCurve();
            UpdateAdj0GraphRight();
            UpdateRawStickRight();
        }
    }

    /// <summary>
    /// ピクセル数に変換した左スティック無反応区間の大きさ
    /// </summary>
    public double DeadzoneRectangleSizeLeft
    {
        get
        {
            // The int is divided by a double, so no integer truncation happens; with a width of
            // 200, a dead zone equal to DeadzoneDivisor gives 200 pixels and half of it gives 100.
            return _deadzoneLeft / DeadzoneDivisor * StickRectangleWidth;
        }
    }

    /// <summary>
    /// ピクセル数に変換した右スティック無反応区間の大きさ
    /// </summary>
    public double DeadzoneRectangleSizeRight
    {
        get
        {
            return _deadzoneRight / DeadzoneDivisor * StickRectangleWidth;
        }
    }

    #region カーブ特性のグラフ表示用のプロパティ
    /// <summary>
    /// カーブ特性のグラフを表示するための左スティックの座標要素
    /// </summary>
    public LineShape[] GraphLinesLeft
    {
        get
        {
            return _graphLinesLeft;
        }

        private set
        {
            _graphLinesLeft = value;
        }
    }

    /// <summary>
    /// 調整値0のカーブ特性のグラフを表示するための左スティックの座標要素
    /// </summary>
    public LineShape[] GraphLinesAdj0Left
    {
        get
        {
            return _graphLinesAdj0Left;
        }

        private set
        {
            _graphLinesAdj0Left = value;
        }
    }

    /// <summary>
    /// 入力値までのカーブ特性のグラフを表示するための左スティックの座標要素
    /// </summary>
    public LineShape[] GraphLinesInputLeft
    {
        get
        {
            return _graphLinesInputLeft;
        }

        private set
        {
            _graphLinesInputLeft = value;
        }
    }

    /// <summary>
    /// カーブ特性のグラフを表示するための右スティックの座標要素
    /// </summary>
    public LineShape[] GraphLinesRight
    {
        get
        {
            return _graphLinesRight;
        }

        private set
        {
            _graphLinesRight = value;
        }
    }

    /// <summary>
    /// 調整値0のカーブ特性のグラフを表示するための右スティックの座標要素
    /// </summary>
    public LineShape[] GraphLinesAdj0Right
    {
        get
        {
            return _graphLinesAdj0Right;
        }

        private set
        {
            _graphLinesAdj0Right = value;
        }
    }

    /// <summary>
    /// 入力値までのカーブ特性のグラフを表示するための右スティックの座標要素
    /// </summary>
    public LineShape[] GraphLinesInputRight
    {
        get
        {
            return _graphLinesInputRight;
        }

        private set
        {
            _graphLinesInputRight = value;
        }
    }

    /// <summary>
    /// 左スティックの入力位置を示す線
    /// </summary>
    public LineShape LineRawLeft
    {
        get
        {
            return _lineRawLeft;
        }

        set
        {
            _lineRawLeft = value;
        }
    }

    /// <summary>
    /// 左スティックの入力位置を示す点
    /// </summary>
    public Thickness PointRawLeft
    {
        get
        {
            return _pointRawLeft;
        }

        set
        {
            _pointRawLeft = value;

            OnPropertyChanged(StringResources.LookupString(8365));
        }
    }

    /// <summary>
    /// 左スティックの出力位置を示す線
    /// </summary>
    public LineShape LineAdjLeft
    {
        get
        {
            return _lineAdjLeft;
        }

        set
        {
            _lineAdjLeft = value;
        }
    }

    /// <summary>
    /// 左スティックの出力位置を示す点
    /// </summary>
    public Thickness PointAdjLeft
    {
        get
        {
            return _pointAdjLeft;
        }

        set
        {
            _pointAdjLeft = value;

            OnPropertyChanged(StringResources.LookupString(8538));
        }
    }

    /// <summary>
    /// 右スティックの入力位置を示す線
    /// </summary>
    public LineShape LineRawRight
    {
        get
        {
            return _lineRawRight;
        }

        set
        {
            _lineRawRight = value;
        }
    }

    /// <summary>
    /// 右スティックの入力位置を示す点
    /// </summary>
    public Thickness PointRawRight
    {
        get
        {
            return _pointRawRight;
        }

        set
        {
            _pointRawRight = value;

            OnPropertyChanged(StringResources.LookupString(10127));
        }
    }

    /// <summary>
    /// 右スティックの出力位置を示す線
    /// </summary>
    public LineShape LineAdjRight
    {
        get
        {
            return _lineAdjRight;
        }

        set
        {
            _lineAdjRight = value;
        }
    }

    /// <summary>
    /// 右スティックの出力位置を示す点
    /// </summary>
    public Thickness PointAdjRight
    {
        get
        {
            return _pointAdjRight;
        }

        set
        {
            _pointAdjRight = value;

            OnPropertyChanged(StringResources.LookupString(10158));
        }
    }
    #endregion

    #region 無反応区間の表示用のプロパティ
    /// <summary>
    /// 左スティック無反応区間の円の大きさ
    /// </summary>
    public double DeadzoneEllipseSizeLeft
    {
        get
        {
            // Scales the dead zone by the circle radius instead of the graph width; with CapRange
            // 60, a dead zone equal to DeadzoneDivisor gives 60 times EllipseScale.
            return CapRange * EllipseScale * _deadzoneLeft / DeadzoneDivisor;
        }
    }

    /// <summary>
    /// 右スティック無反応区間の円の大きさ
    /// </summary>
    public double DeadzoneEllipseSizeRight
    {
        get
        {
            return CapRange * EllipseScale * _deadzoneRight / DeadzoneDivisor;
        }
    }
    #endregion

    #region 編集中のスティックの表示用のプロパティ
    /// <summary>
    /// 左スティック編集中の画像の表示状態
    /// </summary>
    public Visibility VisibilityImageLeft
    {
        get
        {
            // Both visibilities come from the one flag, so exactly one of the two stick images is
            // shown at a time.
            return _isLeftStickActive ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    /// <summary>
    /// 右スティック編集中の画像の表示状態
    /// </summary>
    public Visibility VisibilityImageRight
    {
        get
        {
            return _isLeftStickActive ? Visibility.Collapsed : Visibility.Visible;
        }
    }
    #endregion

    #endregion

    #endregion

    #region 設定値の読み込み
    /// <inheritdoc/>
    public override void Reload()
    {
        // Order matters: setting CurveLeft resets the adjustment to 0, so the adjustment must be
        // loaded after the curve or the stored value would be lost. Each setter applies the left
        // curve again, so while selected it is sent to the controller several times.
        CurveLeft = Profile == null ? StickProfiles.DefaultProfile : Profile.StickSensitivityPresetCurveLeft;
        CurveAdjustmentLeft = Profile == null ? 0 : Profile.StickSensitivityCurveAdjustmentLeft;
        DeadzoneLeft = Profile == null ? 0 : Profile.StickDeadzoneLeft;

        // The right-hand setters run last and call ApplyRightStickCurve, so after a reload the
        // right stick is the one being edited.
        CurveRight = Profile == null ? StickProfiles.DefaultProfile : Profile.StickSensitivityPresetCurveRight;
        CurveAdjustmentRight = Profile == null ? 0 : Profile.StickSensitivityCurveAdjustmentRight;
        DeadzoneRight = Profile == null ? 0 : Profile.StickDeadzoneRight;

        IsSavedInfoBarOpen = false;
    }
    #endregion

    #region グラフの描画処理
    /// <summary>
    /// グラフの座標要素を初期化
    /// </summary>
    private void InitializeGraphLines()
    {
        // All six arrays start as four identical diagonals in axis units; DrawCurve and
        // UpdateInputGraph overwrite them with pixel coordinates before they are meaningful.
        GraphLinesLeft = CreateGraphLines();
        GraphLinesAdj0Left = CreateGraphLines();
        GraphLinesInputLeft = CreateGraphLines();
        GraphLinesRight = CreateGraphLines();
        GraphLinesAdj0Right = CreateGraphLines();
        GraphLinesInputRight = CreateGraphLines();

        LineRawLeft = new LineShape(CapRange, CapRange, CapRange, CapRange);
        LineAdjLeft = new LineShape(CapRange, CapRange, CapRange, CapRange);
        LineRawRight = new LineShape(CapRange, CapRange, CapRange, CapRange);
        LineAdjRight = new LineShape(CapRange, CapRange, CapRange, CapRange);
    }

    /// <summary>
    /// 4本の線分からなるグラフの座標要素を生成
    /// </summary>
    private static LineShape[] CreateGraphLines()
    {
        // Exactly four segments: the dead zone start, the three vertices from CalcCurvePoints, and
        // the fixed end point. DrawCurve and UpdateInputGraph index them as 0 to 3.
        LineShape[] lines = new LineShape[4];

        for (int i = 0; i < lines.Length; i++)
        {
            lines[i] = new LineShape(AxisMin, AxisMin, AxisMax, AxisMax);
        }

        return lines;
    }

    /// <summary>
    /// カーブ特性の折れ線の頂点を計算
    /// </summary>
    private static byte[] CalcCurvePoints(StickProfile curve, byte deadzone, int adjustment)
    {
        // Layout is x0, y0, x1, y1, x2, y2; the indexes of DrawCurve and the SetLeftStickCurve and
        // SetRightStickCurve arguments follow this order.
        byte[] points = new byte[6];

        // Reads entries 0 to 2 of gainCurveLow and gainCurveHigh, so every StickProfile needs at
        // least three entries in each.
        for (int i = 0; i < 3; i++)
        {
            // X is the low curve's Point stretched from the axis range into the range from the
            // dead zone to AxisMax, plus the high curve's Point times the adjustment. Y is the low
            // Gain plus the high Gain times the adjustment. Both are rounded half away from zero
            // and cast to byte, and the cast does not clamp, so each sum must stay within 0 to 255.
            points[i * 2] = (byte)Math.Round(curve.gainCurveLow[i].Point.Remap(AxisMin, AxisMax, deadzone, AxisMax) + curve.gainCurveHigh[i].Point * adjustment, MidpointRounding.AwayFromZero);
            points[i * 2 + 1] = (byte)Math.Round(curve.gainCurveLow[i].Gain + curve.gainCurveHigh[i].Gain * adjustment, MidpointRounding.AwayFromZero);
        }

        return points;
    }

    /// <summary>
    /// カーブ特性の折れ線をグラフの座標要素に反映
    /// </summary>
    private void DrawCurve(LineShape[] lines, byte deadzone, byte startY, byte[] points)
    {
        // The first segment starts at (deadzone, startY) and the last ends at (AxisMax, AxisMax)
        // whatever the points are, so the curve always spans from the dead zone edge to the
        // full-scale corner.
        lines[0].X1 = ToGraphX(deadzone);
        lines[0].Y1 = ToGraphY(startY);
        lines[0].X2 = ToGraphX(points[0]);
        lines[0].Y2 = ToGraphY(points[1]);

        lines[1].X1 = ToGraphX(points[0]);
        lines[1].Y1 = ToGraphY(points[1]);
        lines[1].X2 = ToGraphX(points[2]);
        lines[1].Y2 = ToGraphY(points[3]);

        lines[2].X1 = ToGraphX(points[2]);
        lines[2].Y1 = ToGraphY(points[3]);
        lines[2].X2 = ToGraphX(points[4]);
        lines[2].Y2 = ToGraphY(points[5]);

        lines[3].X1 = ToGraphX(points[4]);
        lines[3].Y1 = ToGraphY(points[5]);
        lines[3].X2 = ToGraphX(AxisMax);
        lines[3].Y2 = ToGraphY(AxisMax);
    }

    /// <summary>
    /// 入力値をグラフの横方向のピクセル数に変換
    /// </summary>
    private double ToGraphX(double value)
    {
        // Only the target range differs from the source: the axis range is stretched onto the
        // graph width, so AxisMax lands at StickRectangleWidth.
        return value.Remap(AxisMin, AxisMax, AxisMin, StickRectangleWidth);
    }

    /// <summary>
    /// 出力値をグラフの縦方向のピクセル数に変換
    /// </summary>
    private double ToGraphY(double value)
    {
        // The result is negated so that a larger output gives a smaller Y, which draws upward on a
        // XAML canvas whose Y grows downward.
        return -value.Remap(AxisMin, AxisMax, AxisMin, StickRectangleHeight);
    }

    /// <summary>
    /// 左スティックのカーブ特性をコントローラーとグラフに反映
    /// </summary>
    private void ApplyLeftStickCurve()
    {
        // Switches editing to the left stick only if the right one was active; the controller
        // preview is started only while selected, but the flag and the image visibility change
        // either way.
        if (!_isLeftStickActive)
        {
            if (_isSelected)
            {
                Controller.StartLeftStickPreview();
            }

            _isLeftStickActive = true;
            OnPropertyChanged(StringResources.LookupString(9349));
            OnPropertyChanged(StringResources.LookupString(13814));
        }

        byte deadzone = Convert.ToByte(DeadzoneLeft);
        // Every curve sent by this control starts at output 0 at the dead zone edge.
        byte startY = 0;
        byte[] points = CalcCurvePoints(CurveLeft, deadzone, CurveAdjustmentLeft);

        // Only a selected control writes to the controller; when unselected, the graph is still
        // redrawn so the display matches the edited values.
        if (_isSelected)
        {
            Controller.SetLeftStickCurve(CurveLeft.axisMode, deadzone, startY, points[0], points[1], points[2], points[3], points[4], points[5]);
        }

        DrawCurve(GraphLinesLeft, deadzone, startY, points);

        OnPropertyChanged(StringResources.LookupString(14849));
        OnPropertyChanged(StringResources.LookupString(13715));
        OnPropertyChanged(StringResources.LookupString(14931));
    }

    /// <summary>
    /// 右スティックのカーブ特性をコントローラーとグラフに反映
    /// </summary>
    private void ApplyRightStickCurve()
    {
        // Mirror of ApplyLeftStickCurve: a true flag means the left stick was active, so this
        // branch switches to the right stick and clears the flag.
        if (_isLeftStickActive)
        {
            if (_isSelected)
            {
                Controller.StartRightStickPreview();
            }

            _isLeftStickActive = false;
            OnPropertyChanged(StringResources.LookupString(5045));
            OnPropertyChanged(StringResources.LookupString(4188));
        }

        byte deadzone = Convert.ToByte(DeadzoneRight);
        byte startY = 0;
        byte[] points = CalcCurvePoints(CurveRight, deadzone, CurveAdjustmentRight);

        if (_isSelected)
        {
            Controller.SetRightStickCurve(CurveRight.axisMode, deadzone, startY, points[0], points[1], points[2], points[3], points[4], points[5]);
        }

        DrawCurve(GraphLinesRight, deadzone, startY, points);

        OnPropertyChanged(StringResources.LookupString(59999));
        OnPropertyChanged(StringResources.LookupString(58748));
        OnPropertyChanged(StringResources.LookupString(58768));
    }

    /// <summary>
    /// 調整値0の左スティックのカーブ特性をグラフに反映
    /// </summary>
    private void UpdateAdj0GraphLeft()
    {
        // Uses adjustment 0 so the base curve of the chosen profile is drawn for comparison with
        // the adjusted one.
        byte deadzone = Convert.ToByte(DeadzoneLeft);
        DrawCurve(GraphLinesAdj0Left, deadzone, 0, CalcCurvePoints(CurveLeft, deadzone, 0));
    }

    /// <summary>
    /// 調整値0の右スティックのカーブ特性をグラフに反映
    /// </summary>
    private void UpdateAdj0GraphRight()
    {
        byte deadzone = Convert.ToByte(DeadzoneRight);
        DrawCurve(GraphLinesAdj0Right, deadzone, 0, CalcCurvePoints(CurveRight, deadzone, 0));
    }
    #endregion

    #region スティック操作の検知処理
    /// <summary>
    /// 左スティックが操作された場合に左スティックの編集に切り替え
    /// </summary>
    private void CheckLeftStickMoved(double x, double y)
    {
        // Normalizes each axis around AxisCenter to roughly -1 to 1 and keeps the squared
        // distance, avoiding a square root. With CapThreshold 0.25, the switch needs a distance
        // beyond 0.5, so a stick exactly halfway out on one axis, 0.25, does not trigger.
        x = (x - AxisCenter) / AxisCenter;
        y = (y - AxisCenter) / AxisCenter;
        double distance = x * x + y * y;

        // Triggers only on the crossing from inside the threshold to outside, and only while the
        // right stick is active; holding the stick out does not retrigger until it returns near
        // the centre.
        if (IsSelected && !_isLeftStickActive && _previousCapRangeLeft < CapThreshold && CapThreshold < distance)
        {
            ApplyLeftStickCurve();
        }

        // Stored on every call, whether or not a switch happened, so the next call can detect a
        // new crossing.
        _previousCapRangeLeft = distance;
    }

    /// <summary>
    /// 右スティックが操作された場合に右スティックの編集に切り替え
    /// </summary>
    private void CheckRightStickMoved(double x, double y)
    {
        x = (x - AxisCenter) / AxisCenter;
        y = (y - AxisCenter) / AxisCenter;
        double distance = x * x + y * y;

        // Same crossing test as the left stick, but it switches only while the left stick is
        // active.
        if (IsSelected && _isLeftStickActive && _previousCapRangeRight < CapThreshold && CapThreshold < distance)
        {
            ApplyRightStickCurve();
        }

        _previousCapRangeRight = distance;
    }
    #endregion

    #region スティック位置の表示処理
    /// <summary>
    /// スティックの値を可動範囲の円内の座標に変換
    /// </summary>
    private void ScaleToCapRange(ref double x, ref double y)
    {
        // Converts to pixels on a circle of radius CapRange, then clamps outside points onto the
        // circle at the same angle. With CapRange 60, a corner input of (60, 60) has length about
        // 84.85, angle 45 degrees, and becomes about (42.43, 42.43).
        x = (x - AxisCenter) * CapRange / AxisCenter;
        y = (y - AxisCenter) * CapRange / AxisCenter;

        if (Math.Sqrt(x * x + y * y) > CapRange)
        {
            double angle = Math.Atan2(y, x);
            x = CapRange * Math.Cos(angle);
            y = CapRange * Math.Sin(angle);
        }
    }

    /// <summary>
    /// 入力値までのカーブ特性をグラフに反映
    /// </summary>
    private void UpdateInputGraph(LineShape[] graphLines, LineShape[] inputLines, double radius)
    {
        // Starts from a full copy of the curve, then cuts it at the input radius and colours the
        // segments the input has passed.
        for (int i = 0; i < inputLines.Length; i++)
        {
            inputLines[i].X1 = graphLines[i].X1;
            inputLines[i].Y1 = graphLines[i].Y1;
            inputLines[i].X2 = graphLines[i].X2;
            inputLines[i].Y2 = graphLines[i].Y2;
        }

        // A radius before the first segment's start, inside the dead zone, leaves all four
        // segments grey and uncut.
        if (radius < inputLines[0].X1)
        {
            SetStrokes(inputLines, 0);
            return;
        }

        // The first three segments are searched for the one containing the radius; it is cut at
        // the interpolated point, and it and all segments before it are highlighted. The later
        // segments stay full length but grey.
        for (int i = 0; i < 3; i++)
        {
            // The strict upper bound keeps X2 greater than X1 here, so Interpolate never divides
            // by a zero width on this path.
            if (inputLines[i].X1 <= radius && radius < inputLines[i].X2)
            {
                double value = Interpolate(inputLines[i], radius);
                inputLines[i].X2 = radius;
                inputLines[i].Y2 = value;
                SetStrokes(inputLines, i + 1);
                return;
            }
        }

        // Reached when the radius is at or past the end of the third segment. The last segment is
        // cut at the radius unless its width equals AxisMin, and all four segments are
        // highlighted.
        if (inputLines[3].X2 - inputLines[3].X1 != AxisMin)
        {
            double value = Interpolate(inputLines[3], radius);
            inputLines[3].X2 = radius;
            inputLines[3].Y2 = value;
        }

        SetStrokes(inputLines, 4);
    }

    /// <summary>
    /// 線分上の指定した横位置の縦位置を計算
    /// </summary>
    private static double Interpolate(LineShape line, double x)
    {
        // Straight-line value through the segment's two ends; for a line from (0, 0) to (100,
        // -50), x = 40 gives -20. Doubles are used, so a zero width yields infinity or NaN rather
        // than an exception.
        return (line.Y2 - line.Y1) / (line.X2 - line.X1) * (x - line.X1) + line.Y1;
    }

    /// <summary>
    /// 入力値が通過した線分の色を設定
    /// </summary>
    private void SetStrokes(LineShape[] lines, int warnedCount)
    {
        // The first warnedCount segments get BrushWarned and the rest BrushNotWarned; 0 makes all
        // grey and 4 makes all highlighted.
        for (int i = 0; i < lines.Length; i++)
        {
            lines[i].Stroke = i < warnedCount ? BrushWarned : BrushNotWarned;
        }
    }

    /// <summary>
    /// 左スティックの入力位置を表示
    /// </summary>
    private void UpdateRawStickLeft()
    {
        double x = Controller.LeftStickX;
        double y = Controller.LeftStickY;
        ScaleToCapRange(ref x, ref y);

        // The distance within the circle is remapped so the circle edge, CapRange, lands at
        // StickRectangleWidth, the graph's right edge; this puts the radius in the same pixel
        // units as the graph lines it is compared against.
        double radius = Math.Sqrt(x * x + y * y).Remap(AxisMin, CapRange, AxisMin, StickRectangleWidth);
        UpdateInputGraph(GraphLinesLeft, GraphLinesInputLeft, radius);

        // Shifts from centre-based coordinates to the circle's top-left origin, so the centre is
        // (CapRange, CapRange), where the line's start was set in InitializeGraphLines.
        x += CapRange;
        y += CapRange;
        LineRawLeft.X2 = x;
        LineRawLeft.Y2 = y;
        // The left and top margins are reduced by PointRadius so that the dot's centre, not its
        // corner, sits on the stick position.
        PointRawLeft = new Thickness(x - PointRadius, y - PointRadius, AxisMin, AxisMin);
    }

    /// <summary>
    /// 左スティックの出力位置を表示
    /// </summary>
    private void UpdateAdjustedStickLeft()
    {
        double x = Controller.AdjustedLeftStickX;
        double y = Controller.AdjustedLeftStickY;
        // The output position only moves its line and dot; it does not affect the graph highlight
        // or the stick-switch check.
        ScaleToCapRange(ref x, ref y);

        x += CapRange;
        y += CapRange;
        LineAdjLeft.X2 = x;
        LineAdjLeft.Y2 = y;
        PointAdjLeft = new Thickness(x - PointRadius, y - PointRadius, AxisMin, AxisMin);
    }

    /// <summary>
    /// 右スティックの入力位置を表示
    /// </summary>
    private void UpdateRawStickRight()
    {
        double x = Controller.RightStickX;
        double y = Controller.RightStickY;
        ScaleToCapRange(ref x, ref y);

        double radius = Math.Sqrt(x * x + y * y).Remap(AxisMin, CapRange, AxisMin, StickRectangleWidth);
        UpdateInputGraph(GraphLinesRight, GraphLinesInputRight, radius);

        x += CapRange;
        y += CapRange;
        LineRawRight.X2 = x;
        LineRawRight.Y2 = y;
        PointRawRight = new Thickness(x - PointRadius, y - PointRadius, AxisMin, AxisMin);
    }

    /// <summary>
    /// 右スティックの出力位置を表示
    /// </summary>
    private void UpdateAdjustedStickRight()
    {
        double x = Controller.AdjustedRightStickX;
        double y = Controller.AdjustedRightStickY;
        ScaleToCapRange(ref x, ref y);

        x += CapRange;
        y += CapRange;
        LineAdjRight.X2 = x;
        LineAdjRight.Y2 = y;
        PointAdjRight = new Thickness(x - PointRadius, y - PointRadius, AxisMin, AxisMin);
    }
    #endregion

    #region プロパティで使われるフィールド

    #region 描画の寸法
    /// <summary>
    /// グラフの横幅のピクセル数
    /// </summary>
    private readonly double StickRectangleWidth;

    /// <summary>
    /// グラフの高さのピクセル数
    /// </summary>
    private readonly double StickRectangleHeight;

    /// <summary>
    /// スティック位置表示の可動範囲の半径
    /// </summary>
    private readonly double CapRange;

    /// <summary>
    /// スティック位置を示す点の半径
    /// </summary>
    private readonly double PointRadius;

    /// <summary>
    /// 入力値までに達していない線分の色
    /// </summary>
    private readonly SolidColorBrush BrushNotWarned;

    /// <summary>
    /// 入力値までに達した線分の色
    /// </summary>
    private readonly SolidColorBrush BrushWarned;
    #endregion

    #region 情報の保管領域
    /// <summary>
    /// 選択の有効フラグ
    /// </summary>
    private bool _isSelected;
    #endregion

    #region コントローラーのキャリブレーション設定用フィールド
    /// <summary>
    /// 左スティックのカーブ特性
    /// </summary>
    private StickProfile _curveLeft;

    /// <summary>
    /// 右スティックのカーブ特性
    /// </summary>
    private StickProfile _curveRight;

    /// <summary>
    /// <see cref="CurveLeft"/>プロパティの値を調整するためのパラメーター
    /// </summary>
    private int _curveAdjustmentLeft;

    /// <summary>
    /// <see cref="CurveRight"/>プロパティの値を調整するためのパラメーター
    /// </summary>
    private int _curveAdjustmentRight;

    /// <summary>
    /// コントローラーが左スティックのニュートラル位置付近からの入力値を無視する距離
    /// </summary>
    private int _deadzoneLeft;

    /// <summary>
    /// コントローラーが右スティックのニュートラル位置付近からの入力値を無視する距離
    /// </summary>
    private int _deadzoneRight;
    #endregion

    #region カーブ特性のグラフ表示用のフィールド
    /// <summary>
    /// カーブ特性のグラフを表示するための左スティックの座標要素
    /// </summary>
    private LineShape[] _graphLinesLeft;

    /// <summary>
    /// 調整値0のカーブ特性のグラフを表示するための左スティックの座標要素
    /// </summary>
    private LineShape[] _graphLinesAdj0Left;

    /// <summary>
    /// 入力値までのカーブ特性のグラフを表示するための左スティックの座標要素
    /// </summary>
    private LineShape[] _graphLinesInputLeft;

    /// <summary>
    /// カーブ特性のグラフを表示するための右スティックの座標要素
    /// </summary>
    private LineShape[] _graphLinesRight;

    /// <summary>
    /// 調整値0のカーブ特性のグラフを表示するための右スティックの座標要素
    /// </summary>
    private LineShape[] _graphLinesAdj0Right;

    /// <summary>
    /// 入力値までのカーブ特性のグラフを表示するための右スティックの座標要素
    /// </summary>
    private LineShape[] _graphLinesInputRight;

    /// <summary>
    /// 左スティックの入力位置を示す線
    /// </summary>
    private LineShape _lineRawLeft;

    /// <summary>
    /// 左スティックの入力位置を示す点
    /// </summary>
    private Thickness _pointRawLeft;

    /// <summary>
    /// 左スティックの出力位置を示す線
    /// </summary>
    private LineShape _lineAdjLeft;

    /// <summary>
    /// 左スティックの出力位置を示す点
    /// </summary>
    private Thickness _pointAdjLeft;

    /// <summary>
    /// 右スティックの入力位置を示す線
    /// </summary>
    private LineShape _lineRawRight;

    /// <summary>
    /// 右スティックの入力位置を示す点
    /// </summary>
    private Thickness _pointRawRight;

    /// <summary>
    /// 右スティックの出力位置を示す線
    /// </summary>
    private LineShape _lineAdjRight;

    /// <summary>
    /// 右スティックの出力位置を示す点
    /// </summary>
    private Thickness _pointAdjRight;
    #endregion

    #region スティック操作の検知用のフィールド
    /// <summary>
    /// スティックが操作されたと判定する距離のしきい値
    /// </summary>
    private readonly double CapThreshold;

    /// <summary>
    /// 左スティックの前回検知値
    /// </summary>
    private double _previousCapRangeLeft;

    /// <summary>
    /// 右スティックの前回検知値
    /// </summary>
    private double _previousCapRangeRight;

    /// <summary>
    /// 左スティックを編集中かどうかのフラグ
    /// </summary>
    private bool _isLeftStickActive;
    #endregion

    #endregion

    #region 連携するオブジェクト
    /// <summary>
    /// プロファイルの適用処理
    /// </summary>
    public ProfileApplier profileApplier;

    /// <summary>
    /// プロファイル切り替えの通知処理
    /// </summary>
    public SwitchProfileHandler switchProfileHandler;
    #endregion

    #region コントローラーのイベント処理
    /// <summary>
    /// コントローラーの入力と設定の書き込みを処理
    /// </summary>
    internal sealed class StickCalibrationHandler
    {
        /// <summary>
        /// 対象のコントロール
        /// </summary>
        public StickCurveControl Item;

        /// <summary>
        /// 対象のプロファイルスロット
        /// </summary>
        public ProfileSlotEditor Editor;

        /// <summary>
        /// A change on either axis needs both coordinates, so the X and Y handlers do the same work
        /// and read both values from the controller.
        /// </summary>
        internal void OnLeftStickXChanged(BluetoothController controller)
        {
            Item.UpdateRawStickLeft();
            Item.CheckLeftStickMoved(controller.LeftStickX, controller.LeftStickY);
        }

        internal void OnLeftStickYChanged(BluetoothController controller)
        {
            Item.UpdateRawStickLeft();
            Item.CheckLeftStickMoved(controller.LeftStickX, controller.LeftStickY);
        }

        /// <summary>
        /// Adjusted values only redraw the output dot; they never switch the edited stick.
        /// </summary>
        internal void OnAdjustedLeftStickXChanged(BluetoothController controller)
        {
            Item.UpdateAdjustedStickLeft();
        }

        internal void OnAdjustedLeftStickYChanged(BluetoothController controller)
        {
            Item.UpdateAdjustedStickLeft();
        }

        /// <summary>
        /// Right-stick counterpart of the left raw handlers: redraw the input dot and graph
        /// highlight, then test whether to switch to the right stick.
        /// </summary>
        internal void OnRightStickXChanged(BluetoothController controller)
        {
            Item.UpdateRawStickRight();
            Item.CheckRightStickMoved(controller.RightStickX, controller.RightStickY);
        }

        internal void OnRightStickYChanged(BluetoothController controller)
        {
            Item.UpdateRawStickRight();
            Item.CheckRightStickMoved(controller.RightStickX, controller.RightStickY);
        }

        internal void OnAdjustedRightStickXChanged(BluetoothController controller)
        {
            Item.UpdateAdjustedStickRight();
        }

        internal void OnAdjustedRightStickYChanged(BluetoothController controller)
        {
            Item.UpdateAdjustedStickRight();
        }

        /// <summary>
        /// 編集した設定をプロファイルに反映してコントローラーに書き込む
        /// </summary>
        internal void ApplyChanges()
        {
            // The six edited values are copied into Profile first, because the write below sends
            // Profile.Data, not the control's own fields.
            Item.Profile.StickSensitivityPresetCurveLeft = Item.CurveLeft;
            Item.Profile.StickSensitivityCurveAdjustmentLeft = Item.CurveAdjustmentLeft;
            Item.Profile.StickDeadzoneLeft = Item.DeadzoneLeft;
            Item.Profile.StickSensitivityPresetCurveRight = Item.CurveRight;
            Item.Profile.StickSensitivityCurveAdjustmentRight = Item.CurveAdjustmentRight;
            Item.Profile.StickDeadzoneRight = Item.DeadzoneRight;

            // A result of 0 is treated as success; any other value is a key into the error
            // dictionary used below.
            int result = Item.Controller.WriteProfile(Item.Profile.Data);

            if (result == 0)
            {
                Item.IsSavedInfoBarOpen = true;

                // Slots are numbered from 1 and Profiles is indexed from 0, hence Slot - 1. The
                // default slot is not re-applied.
                if (!Editor.IsDefault)
                {
                    Item.profileApplier.ApplyProfile(ProfileApplier.ProfileSource.Device, Editor.Controller.Profiles[(int)Editor.Slot - 1].Data, Editor.Slot);
                }
            }
            else
            {
                // On failure, Profile is replaced by the controller's copy for the slot, but
                // Reload is not called, so the edited values stay in the control's fields and
                // still show as customized.
                Item.Profile = Item.Controller.Profiles[(int)Item.Editor.Slot - 1];

                SwitchProfileHandler.SwitchProfileTexts texts = default(SwitchProfileHandler.SwitchProfileTexts);
                // The numeric result is formatted with a looked-up format string and reported
                // through the switch handler before the dialog is built.
                texts.ProfileNameFrom = result.ToString(StringResources.LookupString(28832));
                texts.ProfileNameTo = LocalizedStrings.GetString(StringResources.LookupString(29027));
                texts.DialogTitle = StringResources.LookupString(29129);
                texts.DialogMessage = "";
                Item.switchProfileHandler.Report(texts);

                CommonErrorDialog dialog = new CommonErrorDialog(NorraLix.Model.Error.ErrorDictionary[result], texts.ProfileNameTo);
                dialog.XamlRoot = App.MainWindow.Content.XamlRoot;
                dialog.CloseButtonText = LocalizedStrings.GetString(StringResources.LookupString(29094));
                // The dialog is started without awaiting, so ApplyChanges finishes and raises its
                // notification while the dialog is still open.
                _ = dialog.ShowAsync();
            }

            // Raised on both success and failure, after the profile may have been replaced.
            Item.OnPropertyChanged(StringResources.LookupString(29108));
        }
    }
    #endregion
}
