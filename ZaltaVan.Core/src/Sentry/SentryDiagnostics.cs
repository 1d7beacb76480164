using System.Diagnostics;
using Sentry;

namespace ZaltaVan.Core.Sentry;

/// <summary>
/// Process-state diagnostics that enrich a captured Sentry exception so
/// server-side analysis can correlate "the process was OOM" with the state at
/// the time of failure.
///
/// These helpers are purely additive: every method is best-effort and never
/// throws outward — Sentry breadcrumb/scope plumbing must not mask a real
/// failure or crash an already-fragile process.
/// </summary>
public static class SentryDiagnostics
{
    /// <summary>
    /// Point-in-time snapshot of the process memory picture. Captured at
    /// exception time and attached as both tags (queryable/groupable in the
    /// Sentry UI) and a breadcrumb (timeline context).
    ///
    /// Fields are deliberately in megabytes/percent —
    /// the raw byte values are not human-scalable for manual OOM triage.
    /// </summary>
    public readonly record struct MemorySnapshot
    {
        public double WorkingSetMb { get; init; }
        public double PrivateBytesMb { get; init; }
        public double VirtualBytesMb { get; init; }
        public int HandleCount { get; init; }
        public int ThreadCount { get; init; }
        public double GcTotalMemoryMb { get; init; }
        public double GcHeapSizeMb { get; init; }
        public double GcFragmentationPercent { get; init; }
    }

    /// <summary>
    /// Attaches a <see cref="MemorySnapshot"/> to the Sentry scope as
    /// searchable tags plus a structured breadcrumb.
    /// </summary>
    public static void AttachToCurrentScope(Exception? ex = null)
    {
        try
        {
            MemorySnapshot snap = CaptureProcessSnapshot();

            // Scope tags: short keys, string-encoded numeric values (Sentry
            // tags are strings).
            SentrySdk.ConfigureScope(scope =>
            {
                scope.SetTag("oom.process.working_set_mb", snap.WorkingSetMb.ToString("F1"));
                scope.SetTag("oom.process.private_bytes_mb", snap.PrivateBytesMb.ToString("F1"));
                scope.SetTag("oom.process.virtual_bytes_mb", snap.VirtualBytesMb.ToString("F1"));
                scope.SetTag("oom.process.handle_count", snap.HandleCount.ToString());
                scope.SetTag("oom.process.thread_count", snap.ThreadCount.ToString());
                scope.SetTag("oom.gc.total_memory_mb", snap.GcTotalMemoryMb.ToString("F1"));
                scope.SetTag("oom.gc.heap_size_mb", snap.GcHeapSizeMb.ToString("F1"));
            });

            // Structured breadcrumb: full picture including the GC fields tags
            // intentionally keep minimal.
            SentrySdk.AddBreadcrumb(
                $"Memory snapshot at exception: working_set={snap.WorkingSetMb:F1}MB " +
                $"private={snap.PrivateBytesMb:F1}MB virtual={snap.VirtualBytesMb:F1}MB " +
                $"handles={snap.HandleCount} threads={snap.ThreadCount} " +
                $"gc={snap.GcTotalMemoryMb:F1}MB heap={snap.GcHeapSizeMb:F1}MB ",
                category: "memory.snapshot",
                type: "debug",
                data: new Dictionary<string, string>
                {
                    ["working_set_mb"] = snap.WorkingSetMb.ToString("F1"),
                    ["private_bytes_mb"] = snap.PrivateBytesMb.ToString("F1"),
                    ["virtual_bytes_mb"] = snap.VirtualBytesMb.ToString("F1"),
                    ["handle_count"] = snap.HandleCount.ToString(),
                    ["thread_count"] = snap.ThreadCount.ToString(),
                    ["gc_total_memory_mb"] = snap.GcTotalMemoryMb.ToString("F1"),
                    ["gc_heap_size_mb"] = snap.GcHeapSizeMb.ToString("F1"),
                    ["gc_fragmentation_percent"] = snap.GcFragmentationPercent.ToString("F1"),
                },
                level: BreadcrumbLevel.Info);
        }
        catch
        {
            // Deliberately swallowed — see class remarks.
        }
    }

    /// <summary>
    /// Capture of the current process memory picture. Safe to call anywhere;
    /// never throws (every field is best-effort and left at 0 on failure).
    /// </summary>
    public static MemorySnapshot CaptureProcessSnapshot()
    {
        MemorySnapshot snap = default;

        try
        {
            using Process p = Process.GetCurrentProcess();
            snap = snap with
            {
                WorkingSetMb = p.WorkingSet64 / (1024.0 * 1024.0),
                // Private bytes on Windows = commit charged to THIS process
                // specifically — the best single signal of a
                // leak/commit overshoot.
                PrivateBytesMb = p.PrivateMemorySize64 / (1024.0 * 1024.0),
                VirtualBytesMb = p.VirtualMemorySize64 / (1024.0 * 1024.0),
                HandleCount = p.HandleCount,
                ThreadCount = p.Threads.Count,
            };
        }
        catch
        {
            // Leave process counters at 0 if the platform refuses them.
        }

        try
        {
            GCMemoryInfo gc = GC.GetGCMemoryInfo();
            snap = snap with
            {
                GcTotalMemoryMb = GC.GetTotalMemory(forceFullCollection: false) / (1024.0 * 1024.0),
                GcHeapSizeMb = gc.HeapSizeBytes / (1024.0 * 1024.0),
                // Fragmentation = free space inside the heap expressed
                // as a percentage of heap size — a large value here is the
                // classic "can't find a contiguous free region" OOM signature
                // even when total heap size is modest.
                GcFragmentationPercent = (gc.FragmentedBytes * 100.0) / Math.Max(1.0, gc.HeapSizeBytes),
            };
        }
        catch
        {
            // Leave GC counters at 0 if the GC APIs fail.
        }

        return snap;
    }
}
