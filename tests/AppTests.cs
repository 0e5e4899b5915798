namespace ObleLix.Tests;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObleLix.Ui;
using ObleLix.Ui.Controls;
using ObleLix.Ui.Shell;
using Xunit;

/// <summary>The program's jobs, through Program's own Nav and CreatePage joined as Main joins them.</summary>
[Collection("WinForms")]
public class AppTests
{
    /// <summary>
    /// Loads the app's Program by assembly-qualified name; with throwOnError set, a renamed type
    /// fails the class at load rather than yielding null.
    /// </summary>
    private static readonly Type Program = Type.GetType("ProperAccess.App.Program, ProperAccess.App", true)!;

    /// <summary>
    /// Binds the private static CreatePage; CreateDelegate throws unless its signature is exactly
    /// string to Control.
    /// </summary>
    private static Func<string, Control> CreatePage =>
        (Func<string, Control>)Delegate.CreateDelegate(
            typeof(Func<string, Control>),
            Program.GetMethod("CreatePage", BindingFlags.Static | BindingFlags.NonPublic)!);

    private static AppShellForm Start()
    {
        // Nav is static, so GetValue takes a null target.
        var nav = (NavItem[])Program.GetField("Nav", BindingFlags.Static | BindingFlags.NonPublic)!.GetValue(null);
        return new AppShellForm("Proper Access", "Geçiş Kontrol", nav, CreatePage);
    }

    /// <summary>
    /// Depth-first, each control before its children and in Controls order; the order assertions
    /// below rely on this.
    /// </summary>
    private static IEnumerable<T> All<T>(Control root) =>
        root.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : Array.Empty<T>()).Concat(All<T>(c)));

    private static IconButton Click(Form shell, string title)
    {
        // Single requires exactly one entry with that text; a missing or repeated title throws.
        var entry = All<IconButton>(shell).Single(e => e.Text == title);
        // The shell is never shown, so the click is raised on the handler directly.
        KitTests.Raise(entry, "OnClick", EventArgs.Empty);
        return entry;
    }

    [Fact]
    public void StartOpensTheGroupedSidebarOnTheHomeDashboard()
    {
        using var shell = Start();
        Assert.Equal("Proper Access", shell.Text);
        var entries = All<IconButton>(shell).ToList();
        Assert.Equal(17, entries.Count);
        // Exactly one entry starts selected, and it is the first.
        Assert.Equal(new[] { entries[0] }, entries.Where(e => e.Selected));
        // The brand, subtitle and group headings sit beside the first entry, in order.
        var labels = All<Label>(entries[0].Parent).Select(l => l.Text);
        Assert.Equal(new[] { "Proper Access", "Geçiş Kontrol", "Abone", "Personel", "Panel", "Modüller", "Sistem" }, labels);
        var cards = All<StatCard>(shell).ToList();
        Assert.Equal(new[] { "Aktif Abone", "Bugün Geçiş", "Kara Liste", "Online Panel" }, cards.Select(c => c.Caption));
        // Accent colours pair with the captions above by position.
        Assert.Equal(new[] { Theme.Accent, Theme.Ok, Theme.Bad, Theme.SidebarBar }, cards.Select(c => c.AccentBar));
    }

    [Fact]
    public void NavigatingToAListReplacesThePageWithItsGrid()
    {
        using var shell = Start();
        var home = All<DashboardPage>(shell).Single();
        var entry = Click(shell, "Abone Kartı");
        // Navigation disposes the previous page rather than hiding it.
        Assert.True(home.IsDisposed);
        Assert.Equal(new[] { entry }, All<IconButton>(shell).Where(e => e.Selected));
        Assert.Equal(new[] { "Ekle", "Değiş", "Listele", "Excel" }, All<Button>(shell).Select(b => b.Text));
        var grid = All<DataGridView>(shell).Single();
        var columns = grid.Columns.Cast<DataGridViewColumn>();
        Assert.Equal(new[] { "Kart No", "Ad Soyad", "Plaka", "Bina", "Durum" }, columns.Select(c => c.HeaderText));
        Assert.Equal(new[] { 100, 160, 100, 80, 90 }, columns.Select(c => c.Width));
        Assert.Equal(new object[] { "—", "Örnek Kayıt", "—", "—", "—" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
        // Compares against the buttons' container, since the grid and the buttons have different
        // parents.
        Assert.True(grid.Top >= All<Button>(shell).First().Parent.Bottom, "the grid stands below the buttons");
    }

    [Fact]
    public void ModulePagesShowTheirActionsInOrderFirstPrimary()
    {
        using var shell = Start();
        Click(shell, "Panel Tanımları");
        var buttons = All<Button>(shell).ToList();
        Assert.Equal(new[] { "Ekle", "Panele Gönder" }, buttons.Select(b => b.Text));
        Assert.IsType<PrimaryButton>(buttons[0]);
        Assert.IsType<GhostButton>(buttons[1]);

        // An id without an arm falls back to a page titled with the id and no actions, and a
        // second body replaces the first.
        using var fallback = (ModulePage)CreatePage("bilinmeyen");
        Assert.Contains("bilinmeyen", All<Label>(fallback).Select(l => l.Text));
        Assert.Empty(All<Button>(fallback));
        var first = new Panel();
        fallback.SetBody(first);
        var second = new Panel();
        fallback.SetBody(second);
        // SetBody detaches the previous body instead of stacking a second one.
        Assert.Null(first.Parent);
        Assert.Same(fallback, second.Parent);
    }
}
