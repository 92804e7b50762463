/*
 * Turns each object bound to the custom-profile screens into a newly created page. The page is
 * chosen from a fixed table by the object's runtime type, and the object is handed to that page as
 * its DataContext. Nothing converts a page back to a model.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using System;
using System.Collections.Generic;

internal class EdgeCustomProfilesPageConverter : IValueConverter
{
    /// <summary>
    /// Keys match by exact type, so each model type maps to one page. To show another editor page,
    /// add its model type and page type here. The page type must derive from Page, because of the
    /// cast below. It must also have a public parameterless constructor for
    /// Activator.CreateInstance.
    /// </summary>
    private static readonly Dictionary<Type, Type> _pageTypes = new Dictionary<Type, Type>()
    {
        { typeof(CreateProfileViewModel), typeof(NorraLix.View.EdgeCustomProfiles.Create) },
        { typeof(ProfileSlotViewModel), typeof(NorraLix.View.EdgeCustomProfiles.SlotAssignment) },
        { typeof(EdgeProfileMenuViewModel), typeof(NorraLix.View.EdgeCustomProfiles.EdgeProfileMenu) },
        { typeof(ProfileDialogViewModel), typeof(NorraLix.View.EdgeCustomProfiles.Copy) },
        { typeof(EditorTopViewModel), typeof(NorraLix.View.EdgeCustomProfiles.Editor.Top) },
        { typeof(AccessoriesDialogPresenter), typeof(NorraLix.View.EdgeCustomProfiles.Editor.ButtonAssignments) },
        { typeof(StickCurveControl), typeof(NorraLix.View.EdgeCustomProfiles.Editor.StickSensitivityDeadzone) },
        { typeof(TriggerDeadzoneViewModel), typeof(NorraLix.View.EdgeCustomProfiles.Editor.TriggerDeadzone) },
        { typeof(GenericDeviceModel), typeof(NorraLix.View.EdgeCustomProfiles.Editor.VibrationTriggerIntensity) },
        { typeof(ControllerDiagramViewModel), typeof(NorraLix.View.EdgeCustomProfiles.TestController) },
    };

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        _pageTypes.TryGetValue(value.GetType(), out var type);
        var page = (Page)Activator.CreateInstance(type);
        // Setting DataContext after construction lets the page's bindings resolve against the
        // converted object.
        page.DataContext = value;
        return page;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language) { throw new NotSupportedException(); }
}
