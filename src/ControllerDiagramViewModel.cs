#nullable disable
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using NorraLix;

/// <summary>
/// View model behind the controller diagram. Mirrors the live input state of the connected controller:
/// button highlights, analog stick pointers and the radial lines that show how far the triggers are pulled.
/// </summary>
internal class ControllerDiagramViewModel : ProfileTopViewModelBase
{
    /// <summary>
    /// Radius of the area an analog stick pointer may move in; also the center of that area.
    /// </summary>
    private readonly double stickRadius;

    /// <summary>
    /// Radius of a stick pointer, used to center it on its position.
    /// </summary>
    private readonly double pointerRadius;

    /// <summary>
    /// Inner radius of the trigger lines.
    /// </summary>
    private readonly double triggerInnerRadius;

    /// <summary>
    /// Outer radius of a trigger line that is not reached by the current trigger pull.
    /// </summary>
    private readonly double triggerOuterRadius;

    /// <summary>
    /// Outer radius of a trigger line that is reached by the current trigger pull.
    /// </summary>
    private readonly double triggerActiveRadius;

    /// <summary>
    /// Center of the trigger line circle.
    /// </summary>
    private readonly double triggerCenter;

    /// <summary>
    /// Line from the center of the left stick area to the left stick position.
    /// </summary>
    private LineShape lineLeft;

    /// <summary>
    /// Margin that places the left stick pointer.
    /// </summary>
    private Thickness pointLeft;

    /// <summary>
    /// Line from the center of the right stick area to the right stick position.
    /// </summary>
    private LineShape lineRight;

    /// <summary>
    /// Margin that places the right stick pointer.
    /// </summary>
    private Thickness pointRight;

    /// <summary>
    /// Radial lines that show the pull of the left trigger.
    /// </summary>
    private readonly LineShape[] triggerLinesLeft;

    /// <summary>
    /// Radial lines that show the pull of the right trigger.
    /// </summary>
    private readonly LineShape[] triggerLinesRight;

    /// <summary>
    /// Command that goes back to the profile's menu.
    /// </summary>
    private readonly RelayCommand back;

    /// <summary>
    /// Opacity of the L2 highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityL2 => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.L2) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the L1 highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityL1 => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.L1) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the D-pad up highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityUp => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.Up) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the D-pad right highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityRight => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.Right) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the D-pad down highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityDown => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.Down) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the D-pad left highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityLeft => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.Left) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the touch pad button highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityTouchButton => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.TouchButton) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the L3 highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityL3 => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.L3) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the R2 highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityR2 => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.R2) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the R1 highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityR1 => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.R1) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the triangle highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityTriangle => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.Triangle) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the circle highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityCircle => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.Circle) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the cross highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityCross => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.Cross) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the square highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacitySquare => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.Square) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the R3 highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityR3 => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.R3) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the create button highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityCreate => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.Create) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the PS button highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityPs => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.Ps) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Opacity of the options button highlight: full while the button is pressed, dimmed otherwise.
    /// </summary>
    public double OpacityOptions => ((ControllerKey)this.Editor.Controller.DigitalButtons).HasFlag(ControllerKey.Options) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// Gets or sets the line that points to the left stick position.
    /// </summary>
    public LineShape LineLeft
    {
        // This setter raises no notification. The stick code changes the line's end point in place
        // rather than replacing the line.
        get => lineLeft;
        set => lineLeft = value;
    }

    /// <summary>
    /// Gets or sets the margin that places the left stick pointer.
    /// </summary>
    public Thickness PointLeft
    {
        get => pointLeft;
        set
        {
            // Thickness is a value type, so a binding only sees a new position through this
            // notification.
            pointLeft = value;
            this.OnPropertyChanged("PointLeft");
        }
    }

    /// <summary>
    /// Gets or sets the line that points to the right stick position.
    /// </summary>
    public LineShape LineRight
    {
        get => lineRight;
        set => lineRight = value;
    }

    /// <summary>
    /// Gets or sets the margin that places the right stick pointer.
    /// </summary>
    public Thickness PointRight
    {
        get => pointRight;
        set
        {
            pointRight = value;
            this.OnPropertyChanged("PointRight");
        }
    }

    /// <summary>
    /// Gets the radial lines that show the pull of the left trigger.
    /// </summary>
    public LineShape[] TriggerLinesLeft => triggerLinesLeft;

    /// <summary>
    /// Gets the radial lines that show the pull of the right trigger.
    /// </summary>
    public LineShape[] TriggerLinesRight => triggerLinesRight;

    /// <summary>
    /// Gets a value indicating whether the left trigger (L2) is pulled at all.
    /// </summary>
    public bool IsL2On => this.Editor.Controller.LeftTriggerPosition > 0;

    /// <summary>
    /// Gets a value indicating whether the right trigger (R2) is pulled at all.
    /// </summary>
    public bool IsR2On => this.Editor.Controller.RightTriggerPosition > 0;

    /// <summary>
    /// Command that goes back to the profile's menu.
    /// </summary>
    public RelayCommand Back => back;

    /// <summary>
    /// Initializes a new instance of the <see cref="ControllerDiagramViewModel"/> class.
    /// Builds the diagram shapes and subscribes to the controller's button, stick and trigger changes.
    /// </summary>
    /// <param name="editor">The editor that owns the connected controller.</param>
    public ControllerDiagramViewModel(ProfileSlotEditor editor)
      : base(editor)
    {
        this.stickRadius = ArrayStore.GetDouble(5);
        this.pointerRadius = ArrayStore.GetDouble(6);
        this.triggerInnerRadius = ArrayStore.GetDouble(7);
        this.triggerOuterRadius = ArrayStore.GetDouble(8);
        this.triggerActiveRadius = ArrayStore.GetDouble(9);
        this.triggerCenter = ArrayStore.GetDouble(7);
        // Both arrays are sized from the same value, so the left and right sides always have the
        // same number of lines.
        this.triggerLinesLeft = new LineShape[ArrayStore.GetInt(37)];
        this.triggerLinesRight = new LineShape[ArrayStore.GetInt(37)];
        // Shapes are built before the change handlers are attached, so a handler never finds an
        // empty array slot.
        this.InitializeShapes();
        // The command only forwards to the editor. This view model holds no dialog state of its
        // own.
        this.back = new RelayCommand(editor.ShowProfileMenu);
        // Each input is watched separately. Both axis handlers of one stick call the same update,
        // which rereads X and Y together.
        BindingHelpers.WhenChanged(editor.Controller, c => c.DigitalButtons, this.OnDigitalButtonsChanged);
        BindingHelpers.WhenChanged(editor.Controller, c => c.LeftStickX, this.OnLeftStickXChanged);
        BindingHelpers.WhenChanged(editor.Controller, c => c.LeftStickY, this.OnLeftStickYChanged);
        BindingHelpers.WhenChanged(editor.Controller, c => c.RightStickX, this.OnRightStickXChanged);
        BindingHelpers.WhenChanged(editor.Controller, c => c.RightStickY, this.OnRightStickYChanged);
        BindingHelpers.WhenChanged(editor.Controller, c => c.LeftTriggerPosition, this.OnL2Changed);
        BindingHelpers.WhenChanged(editor.Controller, c => c.RightTriggerPosition, this.OnR2Changed);
    }

    /// <summary>
    /// Creates the stick lines, places the stick pointers at rest and lays out the radial trigger lines.
    /// </summary>
    private void InitializeShapes()
    {
        // Start and end points both sit at the area center, so the stick line has zero length
        // until the stick reports a position.
        this.LineLeft = new LineShape(this.stickRadius, this.stickRadius, this.stickRadius, this.stickRadius);
        this.LineRight = new LineShape(this.stickRadius, this.stickRadius, this.stickRadius, this.stickRadius);
        // The pointer is placed at rest in the center, offset by pointerRadius so that its middle
        // is on the center point.
        this.PointLeft = new Thickness(this.stickRadius - this.pointerRadius, this.stickRadius - this.pointerRadius, ArrayStore.GetDouble(4), ArrayStore.GetDouble(4));
        this.PointRight = new Thickness(this.stickRadius - this.pointerRadius, this.stickRadius - this.pointerRadius, ArrayStore.GetDouble(4), ArrayStore.GetDouble(4));
        for (int index = 0; index < this.TriggerLinesLeft.Length; index += 1)
        {
            // Lines are spaced evenly by the slot 10 step, starting at the slot 11 offset. The
            // next line converts this value to radians for Math.Cos and Math.Sin.
            double degrees = ArrayStore.GetDouble(10) * index + ArrayStore.GetDouble(11);
            double angle = ArrayStore.GetDouble(12) * degrees / ArrayStore.GetDouble(13);
            // Each line runs from triggerInnerRadius to triggerOuterRadius along one ray from
            // triggerCenter. The Y term is negated because screen Y grows downward.
            this.TriggerLinesLeft[index] = new LineShape(this.triggerInnerRadius * Math.Cos(angle) + this.triggerCenter, -this.triggerInnerRadius * Math.Sin(angle) + this.triggerCenter, this.triggerOuterRadius * Math.Cos(angle) + this.triggerCenter, -this.triggerOuterRadius * Math.Sin(angle) + this.triggerCenter);
            // All lines start with the same unlit stroke. UpdateLeftTriggerLines replaces it when
            // the trigger moves.
            this.TriggerLinesLeft[index].Stroke = (Brush)Application.Current.Resources["#20c997"];
        }
        for (int index = 0; index < this.TriggerLinesRight.Length; index += 1)
        {
            // Right-side lines use the slot 14 offset. UpdateRightTriggerLines repeats this
            // formula and must stay identical to it.
            double degrees = ArrayStore.GetDouble(10) * index - ArrayStore.GetDouble(14);
            double angle = ArrayStore.GetDouble(15) * degrees / ArrayStore.GetDouble(13);
            this.TriggerLinesRight[index] = new LineShape(this.triggerInnerRadius * Math.Cos(angle) + this.triggerCenter, this.triggerInnerRadius * Math.Sin(angle) + this.triggerCenter, this.triggerOuterRadius * Math.Cos(angle) + this.triggerCenter, this.triggerOuterRadius * Math.Sin(angle) + this.triggerCenter);
            this.TriggerLinesRight[index].Stroke = (Brush)Application.Current.Resources["#20c997"];
        }
    }

    /// <summary>
    /// Moves the left stick line and pointer to the current left stick position,
    /// clamped to the stick area.
    /// </summary>
    private void UpdateLeftStick()
    {
        double x = this.Editor.Controller.LeftStickX;
        double y = this.Editor.Controller.LeftStickY;
        // Maps the raw axis reading so that the value from slot 16 becomes the center (0) and
        // twice that value becomes +stickRadius. For example, a raw reading equal to 2 × rest
        // gives x = stickRadius.
        x = (x - ArrayStore.GetDouble(16)) * this.stickRadius / ArrayStore.GetDouble(16);
        y = (y - ArrayStore.GetDouble(16)) * this.stickRadius / ArrayStore.GetDouble(16);
        // The axes are scaled independently, so a full diagonal gives a length of about 1.414 ×
        // stickRadius. This step pulls the point back onto the circle along the same direction
        // (Atan2 keeps the angle), which keeps the pointer inside the round stick area.
        if (Math.Sqrt(x * x + y * y) > this.stickRadius)
        {
            double angle = Math.Atan2(y, x);
            x = this.stickRadius * Math.Cos(angle);
            y = this.stickRadius * Math.Sin(angle);
        }
        // Shifts from center-origin coordinates to area coordinates. This works because
        // stickRadius is also the center of the stick area.
        x += this.stickRadius;
        y += this.stickRadius;
        // Only the end point moves. The start stays at the area center set in InitializeShapes.
        this.LineLeft.X2 = x;
        this.LineLeft.Y2 = y;
        // Left and top are offset by pointerRadius so that the pointer's center, not its top-left
        // corner, lands on the stick position.
        this.PointLeft = new Thickness(x - this.pointerRadius, y - this.pointerRadius, ArrayStore.GetDouble(4), ArrayStore.GetDouble(4));
    }

    /// <summary>
    /// Moves the right stick line and pointer to the current right stick position,
    /// clamped to the stick area.
    /// </summary>
    private void UpdateRightStick()
    {
        double x = this.Editor.Controller.RightStickX;
        double y = this.Editor.Controller.RightStickY;
        // Same mapping as the left stick: the slot 16 value is the rest position, and the result
        // is in -stickRadius..+stickRadius before clamping.
        x = (x - ArrayStore.GetDouble(16)) * this.stickRadius / ArrayStore.GetDouble(16);
        y = (y - ArrayStore.GetDouble(16)) * this.stickRadius / ArrayStore.GetDouble(16);
        // Clamps diagonal readings back onto the circle, as for the left stick.
        if (Math.Sqrt(x * x + y * y) > this.stickRadius)
        {
            double angle = Math.Atan2(y, x);
            x = this.stickRadius * Math.Cos(angle);
            y = this.stickRadius * Math.Sin(angle);
        }
        x += this.stickRadius;
        y += this.stickRadius;
        this.LineRight.X2 = x;
        this.LineRight.Y2 = y;
        // Offsets by pointerRadius so the pointer is centered on the position.
        this.PointRight = new Thickness(x - this.pointerRadius, y - this.pointerRadius, ArrayStore.GetDouble(4), ArrayStore.GetDouble(4));
    }

    /// <summary>
    /// Lengthens and highlights the left trigger lines reached by the current L2 pull.
    /// </summary>
    private void UpdateLeftTriggerLines()
    {
        // The trigger value is used directly as the count of highlighted lines. Lines with an
        // index below it are lit. Zero lights none, and any value at or above the array length
        // lights all of them.
        int reached = Convert.ToInt32(this.Editor.Controller.LeftTriggerPosition);
        int index = 0;
        while (index < this.TriggerLinesLeft.Length)
        {
            // A reached line is drawn out to triggerActiveRadius, so it looks longer than an
            // unreached one.
            double outerRadius = index < reached ? this.triggerActiveRadius : this.triggerOuterRadius;
            // This must match the angle formula in InitializeShapes. Otherwise the lines would
            // jump to new positions on the first trigger change instead of only growing or
            // shrinking.
            double degrees = ArrayStore.GetDouble(10) * index + ArrayStore.GetDouble(11);
            double angle = ArrayStore.GetDouble(12) * degrees / ArrayStore.GetDouble(13);
            // The inner end is recomputed, but it comes out the same as at setup because the angle
            // and the inner radius do not change.
            this.TriggerLinesLeft[index].X1 = this.triggerInnerRadius * Math.Cos(angle) + this.triggerCenter;
            this.TriggerLinesLeft[index].Y1 = -this.triggerInnerRadius * Math.Sin(angle) + this.triggerCenter;
            this.TriggerLinesLeft[index].X2 = outerRadius * Math.Cos(angle) + this.triggerCenter;
            this.TriggerLinesLeft[index].Y2 = -outerRadius * Math.Sin(angle) + this.triggerCenter;
            // The stroke is reassigned on every pass, so a line that is no longer reached loses
            // its highlight.
            if (index < reached)
                this.TriggerLinesLeft[index].Stroke = (Brush)Application.Current.Resources[""];
            else
                this.TriggerLinesLeft[index].Stroke = (Brush)Application.Current.Resources[""];
            index += 1;
        }
    }

    /// <summary>
    /// Lengthens and highlights the right trigger lines reached by the current R2 pull.
    /// </summary>
    private void UpdateRightTriggerLines()
    {
        // As on the left: the R2 value is the number of right lines to highlight, counted from
        // index 0.
        int reached = Convert.ToInt32(this.Editor.Controller.RightTriggerPosition);
        int index = 0;
        while (index < this.TriggerLinesLeft.Length)
        {
            // Reached lines extend to triggerActiveRadius; the others stay at triggerOuterRadius.
            double outerRadius = index < reached ? this.triggerActiveRadius : this.triggerOuterRadius;
            // Right-side angles subtract the slot 14 offset instead of adding slot 11. Keep this
            // in step with the right-side loop in InitializeShapes.
            double degrees = ArrayStore.GetDouble(10) * index - ArrayStore.GetDouble(14);
            double angle = ArrayStore.GetDouble(15) * degrees / ArrayStore.GetDouble(13);
            this.TriggerLinesRight[index].X1 = this.triggerInnerRadius * Math.Cos(angle) + this.triggerCenter;
            this.TriggerLinesRight[index].Y1 = this.triggerInnerRadius * Math.Sin(angle) + this.triggerCenter;
            this.TriggerLinesRight[index].X2 = outerRadius * Math.Cos(angle) + this.triggerCenter;
            this.TriggerLinesRight[index].Y2 = outerRadius * Math.Sin(angle) + this.triggerCenter;
            if (index < reached)
                this.TriggerLinesRight[index].Stroke = (Brush)Application.Current.Resources[""];
            else
                this.TriggerLinesRight[index].Stroke = (Brush)Application.Current.Resources[""];
            index += 1;
        }
    }

    /// <summary>
    /// Refreshes every button highlight after the digital button state changed.
    /// </summary>
    /// <param name="b">The controller whose state changed.</param>
    private void OnDigitalButtonsChanged(BluetoothController b)
    {
        // One change to the button bitmask can affect any button, so every opacity property is
        // re-raised. A new Opacity property needs its own line here.
        this.OnPropertyChanged("OpacityTouchButton");
        this.OnPropertyChanged("OpacityL1");
        this.OnPropertyChanged("OpacityOptions");
        this.OnPropertyChanged("OpacityPs");
        this.OnPropertyChanged("OpacityCreate");
        this.OnPropertyChanged("OpacityR1");
        this.OnPropertyChanged("OpacityL2");
        this.OnPropertyChanged("OpacityR2");
        this.OnPropertyChanged("OpacityCross");
        this.OnPropertyChanged("OpacitySquare");
        this.OnPropertyChanged("OpacityCircle");
        this.OnPropertyChanged("OpacityTriangle");
        this.OnPropertyChanged("OpacityR3");
        this.OnPropertyChanged("OpacityL3");
        this.OnPropertyChanged("OpacityLeft");
        this.OnPropertyChanged("OpacityUp");
        this.OnPropertyChanged("OpacityRight");
        this.OnPropertyChanged("OpacityDown");
    }

    /// <summary>
    /// Reacts to a change of the left stick X axis.
    /// </summary>
    /// <param name="b">The controller whose state changed.</param>
    private void OnLeftStickXChanged(BluetoothController b) => this.UpdateLeftStick();

    /// <summary>
    /// Reacts to a change of the left stick Y axis.
    /// </summary>
    /// <param name="b">The controller whose state changed.</param>
    private void OnLeftStickYChanged(BluetoothController b) => this.UpdateLeftStick();

    /// <summary>
    /// Reacts to a change of the right stick X axis.
    /// </summary>
    /// <param name="b">The controller whose state changed.</param>
    private void OnRightStickXChanged(BluetoothController b) => this.UpdateRightStick();

    /// <summary>
    /// Reacts to a change of the right stick Y axis.
    /// </summary>
    /// <param name="b">The controller whose state changed.</param>
    private void OnRightStickYChanged(BluetoothController b) => this.UpdateRightStick();

    /// <summary>
    /// Responds to changes in the L2 trigger value by updating its trigger lines.
    /// </summary>
    /// <param name="b">The controller whose state changed.</param>
    private void OnL2Changed(BluetoothController b)
    {
        // The lines are updated in place before the notification is raised.
        this.UpdateLeftTriggerLines();
        this.OnPropertyChanged("IsL2On");
    }

    /// <summary>
    /// Responds to changes in the R2 trigger value by updating its trigger lines.
    /// </summary>
    /// <param name="b">The controller whose state changed.</param>
    private void OnR2Changed(BluetoothController b)
    {
        // The right lines are updated in place before the notification is raised.
        this.UpdateRightTriggerLines();
        this.OnPropertyChanged("IsR2On");
    }
}
