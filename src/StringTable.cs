/// <summary>
/// Keeps a fixed sequence of strings, looked up from StringResources by numeric id, and joins them
/// into one string. It also exposes localized dialog texts that are read from LocalizedStrings on
/// demand. The parts array is filled during the type's static initialization, which calls
/// LookupString once per entry in array order before Assemble can use the array. Assemble walks
/// that array, appends each part to the static assembled field, and returns that field, so the
/// joined text lives in the field between calls. The text properties do not use the array: each
/// read makes a fresh GetString call with the property's own name as the key, and nothing is
/// cached.
/// </summary>
internal static class StringTable
{
    /// <summary>
    /// Order matters. Assemble joins the entries in exactly this sequence, so moving, adding or
    /// removing an entry changes the result. The ids are not sorted and need not be, because each
    /// one is passed as-is to LookupString. All lookups run in the static initializer, so an
    /// exception from any one of them is raised as a TypeInitializationException when the type is
    /// initialized. Later uses of parts then fail the same way.
    /// </summary>
    private static readonly string[] parts =
    {
        StringResources.LookupString(157002),
        StringResources.LookupString(151172),
        StringResources.LookupString(151476),
        StringResources.LookupString(150815),
        StringResources.LookupString(152265),
        StringResources.LookupString(152451),
        StringResources.LookupString(151741),
        StringResources.LookupString(153207),
        StringResources.LookupString(153378),
        StringResources.LookupString(152797),
        StringResources.LookupString(153052),
        StringResources.LookupString(154331),
        StringResources.LookupString(154586),
        StringResources.LookupString(153817),
        StringResources.LookupString(154004),
        StringResources.LookupString(155471),
        StringResources.LookupString(154624),
        StringResources.LookupString(147699),
        StringResources.LookupString(147873),
        StringResources.LookupString(149343),
        StringResources.LookupString(148513),
        StringResources.LookupString(148991),
        StringResources.LookupString(150349),
        StringResources.LookupString(149616),
        StringResources.LookupString(149795),
        StringResources.LookupString(158281),
        StringResources.LookupString(158089),
        StringResources.LookupString(158893),
        StringResources.LookupString(158475),
        StringResources.LookupString(157834),
        StringResources.LookupString(159662),
        StringResources.LookupString(161003),
        StringResources.LookupString(159368),
        StringResources.LookupString(134878),
        StringResources.LookupString(135148),
        StringResources.LookupString(134399),
        StringResources.LookupString(134654),
        StringResources.LookupString(135933),
        StringResources.LookupString(136124),
        StringResources.LookupString(135505),
        StringResources.LookupString(136784),
        StringResources.LookupString(145738),
        StringResources.LookupString(147053),
        StringResources.LookupString(147322),
        StringResources.LookupString(146467),
        StringResources.LookupString(146722),
        StringResources.LookupString(131863),
        StringResources.LookupString(131094),
        StringResources.LookupString(131349),
        StringResources.LookupString(142173),
        StringResources.LookupString(141431),
        StringResources.LookupString(141686),
        StringResources.LookupString(142902),
        StringResources.LookupString(143157),
        StringResources.LookupString(142470),
        StringResources.LookupString(142725),
        StringResources.LookupString(144004),
        StringResources.LookupString(143442),
        StringResources.LookupString(143706),
        StringResources.LookupString(144985),
        StringResources.LookupString(145257),
        StringResources.LookupString(144419),
        StringResources.LookupString(144674),
        StringResources.LookupString(146079),
        StringResources.LookupString(145475),
        StringResources.LookupString(182271),
        StringResources.LookupString(181502),
        StringResources.LookupString(181757),
        StringResources.LookupString(183036),
        StringResources.LookupString(183291),
        StringResources.LookupString(182522),
        StringResources.LookupString(182777),
        StringResources.LookupString(184056),
        StringResources.LookupString(139223),
        StringResources.LookupString(138454),
        StringResources.LookupString(138709),
        StringResources.LookupString(189140),
        StringResources.LookupString(189395),
        StringResources.LookupString(188626),
        StringResources.LookupString(188881),
        StringResources.LookupString(190160),
        StringResources.LookupString(154942),
        StringResources.LookupString(139985),
        StringResources.LookupString(140281),
        StringResources.LookupString(139754),
        StringResources.LookupString(140954),
        StringResources.LookupString(141224),
        StringResources.LookupString(140471),
        StringResources.LookupString(140730),
        StringResources.LookupString(187661),
        StringResources.LookupString(172575),
        StringResources.LookupString(172830),
        StringResources.LookupString(172061),
        StringResources.LookupString(172320),
        StringResources.LookupString(173615),
        StringResources.LookupString(173870),
        StringResources.LookupString(173106),
        StringResources.LookupString(184199),
        StringResources.LookupString(183430),
        StringResources.LookupString(183742),
        StringResources.LookupString(185210),
        StringResources.LookupString(184572),
        StringResources.LookupString(184739),
        StringResources.LookupString(186028),
        StringResources.LookupString(185424),
        StringResources.LookupString(132626),
        StringResources.LookupString(132901),
        StringResources.LookupString(132132),
        StringResources.LookupString(132399),
        StringResources.LookupString(133678),
        StringResources.LookupString(133933),
        StringResources.LookupString(133174),
        StringResources.LookupString(133429),
        StringResources.LookupString(192487),
        StringResources.LookupString(191718),
        StringResources.LookupString(191973),
        StringResources.LookupString(193252),
        StringResources.LookupString(193507),
        StringResources.LookupString(192738),
        StringResources.LookupString(192993),
        StringResources.LookupString(194272),
        StringResources.LookupString(194543),
        StringResources.LookupString(193774),
        StringResources.LookupString(194029),
        StringResources.LookupString(195308),
        StringResources.LookupString(195563),
        StringResources.LookupString(194794),
        StringResources.LookupString(195049),
        StringResources.LookupString(196328),
        StringResources.LookupString(196599),
        StringResources.LookupString(195830),
        StringResources.LookupString(196085),
        StringResources.LookupString(180980),
        StringResources.LookupString(181235),
        StringResources.LookupString(180466),
        StringResources.LookupString(180721),
        StringResources.LookupString(182000),
        StringResources.LookupString(173361),
        StringResources.LookupString(174640),
        StringResources.LookupString(175042),
        StringResources.LookupString(174273),
        StringResources.LookupString(174568),
        StringResources.LookupString(175856),
        StringResources.LookupString(176029),
        StringResources.LookupString(175289),
        StringResources.LookupString(137083),
        StringResources.LookupString(136227),
        StringResources.LookupString(136498),
        StringResources.LookupString(137777),
        StringResources.LookupString(138032),
        StringResources.LookupString(137413),
        StringResources.LookupString(137673),
        StringResources.LookupString(138952),
        StringResources.LookupString(185695),
        StringResources.LookupString(186976),
        StringResources.LookupString(187241),
        StringResources.LookupString(186472),
        StringResources.LookupString(186736),
        StringResources.LookupString(188031),
        StringResources.LookupString(188175),
        StringResources.LookupString(187406),
        StringResources.LookupString(161161),
        StringResources.LookupString(161906),
        StringResources.LookupString(162074),
        StringResources.LookupString(163189),
        StringResources.LookupString(163574),
        StringResources.LookupString(148421),
        StringResources.LookupString(162646),
        StringResources.LookupString(162880),
        StringResources.LookupString(190431),
        StringResources.LookupString(189662),
        StringResources.LookupString(189917),
        StringResources.LookupString(191196),
        StringResources.LookupString(191451),
        StringResources.LookupString(190682),
        StringResources.LookupString(190937),
        StringResources.LookupString(192216),
        StringResources.LookupString(175544),
        StringResources.LookupString(176967),
    };

    /// <summary>
    /// Static and shared by every caller. It starts null and is written only by Assemble, which
    /// does not reset it, so each call builds on whatever value the field already holds.
    /// </summary>
    private static string assembled;

    /// <summary>
    /// Combines every part, in array order, into the string held in assembled and returns that
    /// string. Each step passes the value so far and the next part to string.Concat. The
    /// value so far is null on the first step of the first call.
    /// </summary>
    public static string Assemble()
    {
        // Reads one element per pass, from index 0 upward. A null element returned by LookupString
        // is joined as empty text rather than stopping the loop.
        foreach (var part in parts)
        {
            // string.Concat treats a null argument as empty, so the first step yields just the
            // first part. For two parts "ab" and "cd" on a first call, the field goes from null to
            // "ab" to "abcd". Each step creates a new string instead of changing the old one.
            assembled = string.Concat(assembled, part);
        }

        // Returns the field itself after the loop, not a local value built only for this call.
        return assembled;
    }

    // Texts of the profile dialogs, each read by its own name as resource key.
    public static string OK => LocalizedStrings.GetString(nameof(OK));

    /// <summary>
    /// Like OK above, nameof(Save) is the literal "Save" fixed at compile time. Renaming the
    /// property therefore changes the resource key it looks up, and the resource entry must be
    /// renamed with it.
    /// </summary>
    public static string Save => LocalizedStrings.GetString(nameof(Save));

    /// <summary>
    /// Nothing is stored here, so every read of Cancel costs one GetString call with the key
    /// "Cancel", and reading it in a loop repeats the lookup.
    /// </summary>
    public static string Cancel => LocalizedStrings.GetString(nameof(Cancel));

    /// <summary>
    /// Key "Close". Close and Cancel are separate keys, so each needs its own resource entry.
    /// </summary>
    public static string Close => LocalizedStrings.GetString(nameof(Close));

    /// <summary>
    /// Key "EmptyProfile". What comes back for a key absent from the resources is decided inside
    /// LocalizedStrings, not here.
    /// </summary>
    public static string EmptyProfile => LocalizedStrings.GetString(nameof(EmptyProfile));

    /// <summary>
    /// Key "ProfileSaved". It is independent of DescriptionProfileSaved below; a shared suffix does
    /// not link the two lookups.
    /// </summary>
    public static string ProfileSaved => LocalizedStrings.GetString(nameof(ProfileSaved));

    /// <summary>
    /// Key "DescriptionProfileSaved", the full property name, so the resource entry must use that
    /// exact spelling and casing.
    /// </summary>
    public static string DescriptionProfileSaved => LocalizedStrings.GetString(nameof(DescriptionProfileSaved));

    /// <summary>
    /// Key "FailedToCreateProfile", read fresh on each access like the others, so a caller that
    /// keeps the returned string holds a copy of that moment's lookup.
    /// </summary>
    public static string FailedToCreateProfile => LocalizedStrings.GetString(nameof(FailedToCreateProfile));

    /// <summary>
    /// Key "SetupSlotTurboNotSupported". It follows the same name-as-key rule, so adding a text
    /// means adding a property and a resource entry with matching names.
    /// </summary>
    public static string SetupSlotTurboNotSupported => LocalizedStrings.GetString(nameof(SetupSlotTurboNotSupported));
}
