namespace ObleLix.Ui.Shell;

using ObleLix.Ui.Controls;

/// <summary>A navigation entry: an icon, a title, an id and an optional group.</summary>
public sealed record NavItem(string Id, string Title, IconKind Icon, string? Group = null);
