using IndexFingers;
using MelonLoader;

[assembly: MelonInfo(typeof(IndexFingers.IndexFingers), BuildInfo.Name, BuildInfo.Version, BuildInfo.Author, BuildInfo.DownloadLink)]
