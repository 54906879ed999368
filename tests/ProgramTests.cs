/*
 * Runs the built PelriRen.exe under mono and reads the resulting .docx back through Open XML: with
 * no source it expects an empty body, with a text source one paragraph per line, and with a
 * missing source it clicks the window titled OK through xdotool and expects no output file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

public class ProgramTests
{
    static readonly string Exe = Path.Combine(AppContext.BaseDirectory, "../../../../src/bin/Debug/net48/PelriRen.exe");
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own temporary directory.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory().FullName;

    static Process Start(string file, params string[] args)
    {
        var info = new ProcessStartInfo(file) { RedirectStandardOutput = true };
        foreach (var arg in args) info.ArgumentList.Add(arg);
        return Process.Start(info);
    }

    static string[] Paragraphs(string path)
    {
        using var package = WordprocessingDocument.Open(path, false);
        return package.MainDocumentPart.Document.Body.Elements<Paragraph>().Select(p => p.InnerText).ToArray();
    }

    [Fact]
    public void CreatesBlankDocx()
    {
        var target = Path.Combine(dir, "blank.docx");
        Start("mono", Exe, target).WaitForExit();
        Assert.Empty(Paragraphs(target));
    }

    [Fact]
    public void ConvertsSourceToDocx()
    {
        var source = Path.Combine(dir, "source.txt");
        File.WriteAllLines(source, new[] { "first", "second" });
        var target = Path.Combine(dir, "out.docx");
        Start("mono", Exe, target, source).WaitForExit();
        Assert.Equal(new[] { "first", "second" }, Paragraphs(target));
    }

    [Fact]
    public void MissingSourceShowsErrorAndWritesNothing()
    {
        var target = Path.Combine(dir, "out.docx");
        var program = Start("mono", Exe, target, Path.Combine(dir, "missing.txt"));
        // --sync blocks until a visible window named exactly OK exists and prints its id, which
        // the next line reads.
        var search = Start("xdotool", "search", "--sync", "--onlyvisible", "--name", "^OK$");
        Assert.True(search.WaitForExit(30000));
        var ok = search.StandardOutput.ReadLine();
        // Clicks near that window's top-left corner so the program can go on and exit.
        Start("xdotool", "mousemove", "--window", ok, "5", "5", "click", "1").WaitForExit();
        Assert.True(program.WaitForExit(30000));
        Assert.False(File.Exists(target));
    }
}
