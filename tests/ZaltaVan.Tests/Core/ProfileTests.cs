/*
 * Round-trips profiles through ZaltaVanProfileManager in a temporary directory that each test
 * instance creates and Dispose deletes. Tests import from a file or a string, read names and
 * fields back, save edits, duplicate, rename and remove, check that malformed text is refused
 * without writing anything, and switch stored profiles between plain .conf and encrypted .dapi
 * files.
 */
using System.Text;
using ZaltaVan.Core;
using Xunit;

namespace ZaltaVan.Tests.Core;

public sealed class ProfileTests : IDisposable
{
    /// <summary>
    /// The lower-case dns key still loads into Dns, so keys match without regard to case; the
    /// trailing comment and blank line must survive, since LoadProfileToString has to return this
    /// exact text.
    /// </summary>
    private const string Body =
        "[Interface] # the local side\n" +
        "PrivateKey = yAup8SN+mJEFao15oed8vzBId+xv2aVTQvLJtJ7mBbs=\n" +
        "Address = 10.0.0.2/32\n" +
        "dns = 127.0.0.53\n" +
        "BypassLanTraffic = 1\n" +
        "\n" +
        "[Peer]\n" +
        "PublicKey = xTIBA5rboUvnH4htodjb6e697QjLERt1NAB4mZqp8Dg=\n" +
        "AllowedIPs = 0.0.0.0/0, ::/0\n" +
        "Endpoint = 127.0.0.1:51820\n";

    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own directory.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("profiles-").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    [Fact]
    public void ManagerImportsExportsSavesDuplicatesRenamesAndRemovesProfiles()
    {
        var manager = new ZaltaVanProfileManager(_dir);
        var source = Path.Combine(Directory.CreateDirectory(Path.Combine(_dir, "import")).FullName, "a.conf");
        File.WriteAllText(source, Body);

        // A file import names the profile after the file without its extension, so a.conf becomes
        // a.
        manager.ImportProfileFromFile(source);
        manager.ImportProfileFromString("b", Body);
        Assert.Equal(["a", "b"], manager.Load());
        Assert.Equal(Body, manager.LoadProfileToString("a"));

        var b = manager.LoadProfile("b");
        Assert.Equal(("10.0.0.2/32", "127.0.0.53", "127.0.0.1:51820", "xTIBA5rboUvnH4htodjb6e697QjLERt1NAB4mZqp8Dg="),
            (b.Address, b.Dns, b.Endpoint, b.PeerKey));
        Assert.Null(b.Mtu);
        // Mtu is absent from Body and loads as null; setting it and saving must store the new key.
        b.Mtu = "1280";
        manager.SaveProfile(b);
        Assert.Equal("1280", manager.LoadProfile("b").Mtu);

        // Copying a gives a(1); after Load, copying a(1) gives a(2) rather than a(1)(1), as the
        // final list shows.
        Assert.True(manager.DuplicateProfile("a"));
        manager.Load();
        Assert.True(manager.DuplicateProfile("a(1)"));
        manager.RenameProfile("b", "c");
        manager.RemoveProfile("a(1)");
        Assert.Equal(["a", "a(2)", "c"], manager.Load());
        // The copy keeps a's text unchanged, comment and spacing included.
        Assert.Equal(Body, manager.LoadProfileToString("a(2)"));
    }

    [Fact]
    public void AFileImportedWithEncryptionOnIsStoredEncryptedAndLoads()
    {
        var manager = new ZaltaVanProfileManager(_dir) { EncryptionEnabled = true };
        var source = Path.Combine(Directory.CreateDirectory(Path.Combine(_dir, "import")).FullName, "a.conf");
        File.WriteAllText(source, Body);

        manager.ImportProfileFromFile(source);

        // With EncryptionEnabled set before the import, the profile is stored as a.dapi whose
        // bytes lack the plain section header, yet the same manager loads it.
        Assert.DoesNotContain("[Interface]", Encoding.UTF8.GetString(File.ReadAllBytes(Path.Combine(_dir, "a.dapi"))));
        Assert.Equal("127.0.0.1:51820", manager.LoadProfile("a").Endpoint);
    }

    /// <summary>
    /// The refused texts cover a key before any section, an unknown section, no [Interface] at all
    /// and an unknown key in a known section.
    /// </summary>
    [Theory]
    [InlineData("not a profile")]
    [InlineData("PrivateKey = x\n[Interface]\n")]
    [InlineData("[Interface]\n[Tunnel]\n")]
    [InlineData("[Peer]\nEndpoint = 127.0.0.1:51820\n")]
    [InlineData("[Interface]\nColour = red\n")]
    public void ImportOfMalformedProfileThrowsAndLeavesNoFile(string body)
    {
        var manager = new ZaltaVanProfileManager(_dir);

        Assert.Throws<FormatException>(() => manager.ImportProfileFromString("bad", body));
        // A failed import must leave the directory empty.
        Assert.Empty(Directory.GetFileSystemEntries(_dir));
    }

    [Fact]
    public void EncryptDecryptProfilesTurnsConfIntoDapiThatLoadsAndSavesAndBack()
    {
        var manager = new ZaltaVanProfileManager(_dir);
        manager.ImportProfileFromString("a", Body);

        // Encrypting replaces a.conf with a.dapi rather than adding a second file.
        manager.EncryptDecryptProfiles(true);
        var dapi = Path.Combine(_dir, "a.dapi");
        Assert.Equal([dapi], Directory.GetFiles(_dir));
        Assert.DoesNotContain("[Interface]", Encoding.UTF8.GetString(File.ReadAllBytes(dapi)));

        // A second manager with EncryptionEnabled reads and saves the .dapi; the first then turns
        // it back into a.conf, which must hold the saved value as MTU = 1280.
        var encrypted = new ZaltaVanProfileManager(_dir) { EncryptionEnabled = true };
        var profile = encrypted.LoadProfile("a");
        Assert.Equal("127.0.0.1:51820", profile.Endpoint);
        profile.Mtu = "1280";
        encrypted.SaveProfile(profile);

        manager.EncryptDecryptProfiles(false);
        var conf = Path.Combine(_dir, "a.conf");
        Assert.Equal([conf], Directory.GetFiles(_dir));
        Assert.Contains("MTU = 1280", File.ReadAllText(conf));
    }
}
