using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text.Json;
using NorraLix.DualSenseEdgeProfile;

namespace NorraLix.Model.EdgeCustomProfiles.Profiles
{
    /// <summary>
    /// Result of a profile transfer: Successful, or the device library's error code, which
    /// Error.ErrorDictionary holds.
    /// </summary>
    internal enum CommonResult
    {
        Successful = 0
    }

    /// <summary>
    /// What the app keeps of a slot's profile beside the controller: its name.
    /// </summary>
    internal class ProfileSummary
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Moves a slot's profile between the controller (the profile library, by the controller's
    /// path and slot number) and the app's folder, where each slot has a folder with the summary
    /// JSON of its profile and the checksum of that file.
    /// </summary>
    internal static class ProfileFileTransferHelper
    {
        private const string FolderName = "EdgeProfiles";
        private const string SummaryFileName = "Summary.json";
        private const string ChecksumFileName = "Summary.sha256";

        private static readonly Dictionary<(int, int), ProfileSummary> summaries = new Dictionary<(int, int), ProfileSummary>();

        /// <summary>
        /// One summary per controller and slot, shared by every editor of that slot.
        /// </summary>
        public static ProfileSummary GetSummary(int deviceId, int slotIndex)
        {
            if (!summaries.TryGetValue((deviceId, slotIndex), out ProfileSummary summary))
            {
                summary = new ProfileSummary();
                summaries[(deviceId, slotIndex)] = summary;
            }
            return summary;
        }

        /// <summary>
        /// Writes the summary's name into the profile on the controller, then the summary JSON
        /// and its checksum into the slot's folder.
        /// </summary>
        public static CommonResult WriteSummaryProfileJsonFileAndChecksumFile(int deviceId, int slotIndex)
        {
            ProfileSummary summary = GetSummary(deviceId, slotIndex);
            int result = LibDualSenseEdgeProfile.GetEdgeProfile(deviceId, slotIndex, out byte[] profileData);
            if (result == 0)
            {
                ushort[] name = ProfileNameUtility.ToNameBlock(summary.Name);
                // The summary keeps the name as the controller holds it, cut to the block.
                summary.Name = ProfileNameUtility.FromNameBlock(name);
                Buffer.BlockCopy(name, 0, profileData, Marshal.OffsetOf<ProfileData>(nameof(ProfileData.profileName)).ToInt32(), name.Length * sizeof(ushort));
                result = LibDualSenseEdgeProfile.SetEdgeProfile(deviceId, slotIndex, profileData);
            }
            if (result != 0)
            {
                return (CommonResult)result;
            }

            string folder = GetProfileFolder(deviceId, slotIndex);
            Directory.CreateDirectory(folder);
            byte[] json = JsonSerializer.SerializeToUtf8Bytes(summary);
            File.WriteAllBytes(Path.Combine(folder, SummaryFileName), json);
            File.WriteAllText(Path.Combine(folder, ChecksumFileName), Convert.ToHexString(SHA256.HashData(json)));
            return CommonResult.Successful;
        }

        /// <summary>
        /// Deletes the profile from the controller's slot, then the slot's folder; the slot's
        /// summary starts over.
        /// </summary>
        public static CommonResult DeleteProfileFolderAndRelatedFilesAndInitializeSlots(int deviceId, int slotIndex)
        {
            int result = LibDualSenseEdgeProfile.DeleteEdgeProfile(deviceId, slotIndex);
            if (result != 0)
            {
                return (CommonResult)result;
            }

            string folder = GetProfileFolder(deviceId, slotIndex);
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            summaries.Remove((deviceId, slotIndex));
            return CommonResult.Successful;
        }

        private static string GetProfileFolder(int deviceId, int slotIndex)
        {
            return Path.Combine(Path.GetDirectoryName(AppPaths.ProfilesPath), FolderName, deviceId.ToString(), slotIndex.ToString());
        }
    }
}
