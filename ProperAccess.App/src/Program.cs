/*
 * Starts a WinForms application whose only window is an AppShellForm built from a fixed navigation
 * list and a page factory. Main applies the process-wide WinForms settings and fonts first, then
 * hands the shell the Nav array and the CreatePage delegate. Every id in Nav has a matching arm in
 * CreatePage. Ids for record screens get a ModulePage holding a grid built by ListPage, while the
 * rest get a ModulePage with only its own action buttons.
 */
using System;
using System.Windows.Forms;
using ObleLix.Ui;
using ObleLix.Ui.Controls;
using ObleLix.Ui.Shell;

namespace ProperAccess.App;

internal static class Program
{
    /// <summary>
    /// Each entry gives an id, a label, an icon and, for all but the home entry, a group name. The
    /// ids must stay in step with the arms of CreatePage, or an entry falls through to the
    /// placeholder page.
    /// </summary>
    private static readonly NavItem[] Nav =
    {
        new("home", "Ana Sayfa", IconKind.Home),
        new("abone", "Abone Kartı", IconKind.Person, "Abone"),
        new("kara", "Kara Liste", IconKind.Shield, "Abone"),
        new("uye-hareket", "Üye Giriş-Çıkış", IconKind.Clock, "Abone"),
        new("personel", "Personel Kartları", IconKind.Person, "Personel"),
        new("personel-gc", "Personel Giriş-Çıkış", IconKind.Clock, "Personel"),
        new("panel", "Panel Tanımları", IconKind.Monitor, "Panel"),
        new("kapi", "Kapı / Okuyucu", IconKind.Door, "Panel"),
        new("transfer", "Panelden Veri Transferi", IconKind.Refresh, "Panel"),
        new("log", "Log Formu", IconKind.Document, "Panel"),
        new("ziyaretci", "Ziyaretçi", IconKind.Person, "Modüller"),
        new("otopark", "Otopark", IconKind.Parking, "Modüller"),
        new("yemek", "Yemekhane", IconKind.Food, "Modüller"),
        new("asansor", "Asansör Takip", IconKind.Elevator, "Modüller"),
        new("tanimlar", "Tanımlar", IconKind.Building, "Sistem"),
        new("ayarlar", "Parametre Ayarları", IconKind.Gear, "Sistem"),
        new("yetki", "Kullanıcı Yetkileri", IconKind.Door, "Sistem"),
    };

    /// <summary>
    /// WinForms requires a single-threaded apartment on the UI thread for COM-based features such
    /// as the clipboard and drag-and-drop.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        // Both initializers run before the shell form is constructed, because the text-rendering
        // default must be set before any window exists.
        ApplicationConfiguration.Initialize();
        AppFonts.Initialize();
        // Run blocks until the shell form closes, and CreatePage is passed as a delegate, not
        // called here.
        System.Windows.Forms.Application.Run(new AppShellForm("Proper Access", "Geçiş Kontrol", Nav, CreatePage));
    }

    /// <summary>
    /// An id with no arm gets a placeholder page titled with the raw id, so "raporlar" would show a
    /// page titled "raporlar".
    /// </summary>
    private static Control CreatePage(string id) => id switch
    {
        "home" => new DashboardPage(
            "Access Ana Sayfa",
            "Geçiş kontrol, panel ve abone yönetimi — modern ProperGuard arayüzü.",
            ("Aktif Abone", "—", Theme.Accent),
            ("Bugün Geçiş", "—", Theme.Ok),
            ("Kara Liste", "—", Theme.Bad),
            ("Online Panel", "—", Theme.SidebarBar)),

        "abone" => ListPage("Abone Kartı", "Abone / üye kartları, plaka, bina-daire.",
            ("Kart No", 100), ("Ad Soyad", 160), ("Plaka", 100), ("Bina", 80), ("Durum", 90)),
        "kara" => ListPage("Kara Liste", "Engellenen kart ve plakalar.",
            ("Kart/Plaka", 120), ("Açıklama", 200), ("Tarih", 100)),
        "uye-hareket" => ListPage("Üye Giriş-Çıkış", "Abone hareket kayıtları.",
            ("Tarih", 100), ("Saat", 70), ("Abone", 160), ("Kapı", 100), ("Yön", 70)),

        "personel" => ListPage("Personel Kartları", "Access personel tanımları.",
            ("Sicil", 90), ("Ad Soyad", 180), ("Kart No", 110), ("Departman", 140)),
        "personel-gc" => ListPage("Personel Giriş-Çıkış", "Personel kapı hareketleri.",
            ("Tarih", 100), ("Saat", 70), ("Personel", 160), ("Kapı", 100), ("Yön", 70)),

        "panel" => new ModulePage("Panel Tanımları", "IP / MAC, panel grupları ve okuyucu bağlantıları.",
            ("Ekle", null!), ("Panele Gönder", null!)),
        "kapi" => new ModulePage("Kapı / Okuyucu", "Kapı tanımları, anti-passback, yetki saatleri.",
            ("Kapı Ekle", null!), ("Yetki Saatleri", null!)),
        "transfer" => new ModulePage("Panelden Veri Transferi", "Panel loglarını çekme.",
            ("Transfer Başlat", null!)),
        "log" => ListPage("Log Formu", "Panel olay günlükleri.",
            ("Tarih", 100), ("Panel", 100), ("Olay", 200), ("Kart", 100)),

        "ziyaretci" => new ModulePage("Ziyaretçi Modülü", "Ziyaretçi kartı, görüşme nedeni, giriş-çıkış.",
            ("Kartlar", null!), ("Hareketler", null!)),
        "otopark" => new ModulePage("Otopark", "Plaka okuma, ücret parametreleri, giriş-çıkış.",
            ("Ücretler", null!), ("Hareketler", null!)),
        "yemek" => new ModulePage("Yemekhane", "Öğün kodları, kontör yükleme, yemek raporları.",
            ("Kontör Yükle", null!), ("Rapor", null!)),
        "asansor" => new ModulePage("Asansör Takip", "Asansör yetki ve personel/ziyaretçi raporları.",
            ("Yetkiler", null!), ("Rapor", null!)),

        "tanimlar" => new ModulePage("Tanımlar", "Şirket, departman, bölüm, bina/daire, özel kodlar.",
            ("Şirket", null!), ("Bina/Daire", null!)),
        "ayarlar" => new ModulePage("Parametre Ayarları", "Cihaz ve sistem parametreleri.", ("Kaydet", null!)),
        "yetki" => new ModulePage("Kullanıcı Yetkilendirme", "Menü ve işlem yetkileri.", ("Kaydet", null!)),

        _ => new ModulePage(id, "Modül hazırlanıyor.")
    };

    /// <summary>
    /// Each cols entry becomes one text column, with the label used as both header and column Name
    /// and the number as its pixel width.
    /// </summary>
    private static ModulePage ListPage(string title, string sub, params (string Col, int Width)[] cols)
    {
        // Every list page gets the same four action buttons, whatever its columns.
        var p = new ModulePage(title, sub, ("Ekle", null!), ("Değiş", null!), ("Listele", null!), ("Excel", null!));
        var grid = new DataGridView { Dock = DockStyle.Fill };
        Theme.StyleGrid(grid);
        foreach (var col in cols)
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = col.Col, Width = col.Width, Name = col.Col });
        // DataGridView throws when a row is added with no columns, so cols must not be empty.
        grid.Rows.Add();
        // Only the second column gets "Örnek Kayıt", and every other cell gets "—". For "abone",
        // Kart No shows "—" and Ad Soyad shows "Örnek Kayıt".
        for (var i = 0; i < cols.Length; i++)
            grid.Rows[0].Cells[i].Value = i == 1 ? "Örnek Kayıt" : "—";
        // Dock Fill makes the grid take up all of the body area it is placed in.
        p.SetBody(grid);
        return p;
    }
}
