/*
 * Keeps profile files in one directory and maps each profile name to a path there, using the
 * extension that EncryptionEnabled selects. Load scans the directory, sorts the names and raises
 * ProfileListChangedEvent. The cached Profiles list is read by ProfileExists and DuplicateProfile,
 * so Load has to run first and again after files change. Parsing and writing profile content is
 * left to ZaltaVanProfile. EncryptDecryptProfiles converts existing files between the two formats
 * through Native.EncryptedFile. The remove, import, duplicate and rename methods work directly on
 * disk and leave Profiles as it was.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZaltaVan.Core
{
    public class ZaltaVanProfileManager
    {
        private const string ProfileExtension = ".conf";
        private const string ProfileExtensionEncrypted = ".dapi";
        /// <summary>
        /// Set to an empty string by the parameterless constructor; Directory.Exists("") is false,
        /// so nothing is listed, and Path.Combine with "" gives a bare relative file name.
        /// </summary>
        private readonly string _profileDirectory;

        public delegate void ProfileListChangedEventHandler();

        /// <summary>
        /// Raised by Load after Profiles has been replaced and sorted.
        /// </summary>
        public event ProfileListChangedEventHandler ProfileListChangedEvent;

        public ZaltaVanProfileManager()
        {
            _profileDirectory = string.Empty;
        }

        public ZaltaVanProfileManager(string profileDirectory)
        {
            _profileDirectory = profileDirectory;
        }

        /// <summary>
        /// Only chooses the extension used for new path lookups; existing files keep their format
        /// until EncryptDecryptProfiles converts them.
        /// </summary>
        public bool EncryptionEnabled { get; set; } = false;

        public string GetCurrentProfileExtension()
        {
            if (!EncryptionEnabled)
            {
                return ProfileExtension;
            }

            return ProfileExtensionEncrypted;
        }

        /// <summary>
        /// Lazy iterator that accepts both extensions whatever EncryptionEnabled says, so work.conf
        /// and work.dapi together yield "work" twice. EndsWith here is case-sensitive, so x.CONF is
        /// skipped, and a name such as ~tmp is dropped by the "~" test.
        /// </summary>
        private IEnumerable<string> GetProfiles()
        {
            if (!Directory.Exists(_profileDirectory))
            {
                yield break;
            }

            var profiles = Directory.GetFiles(_profileDirectory);
            foreach (var file in profiles)
            {
                if (file.EndsWith(ProfileExtension) || file.EndsWith(ProfileExtensionEncrypted))
                {
                    var name = Path.GetFileNameWithoutExtension(file);
                    if (!name.StartsWith("~"))
                    {
                        yield return name;
                    }
                }
            }
        }

        /// <summary>
        /// The returned list is the same instance stored in Profiles, so a caller that edits it
        /// also changes what ProfileExists and DuplicateProfile see.
        /// </summary>
        public List<string> Load()
        {
            Profiles = GetProfiles().ToList();
            Profiles.Sort();
            OnProfileListChangedEvent();
            return Profiles;
        }

        public List<string> Profiles { get; private set; }

        protected virtual void OnProfileListChangedEvent()
        {
            ProfileListChangedEvent?.Invoke();
        }

        /// <summary>
        /// The name is not checked; for example, "work" with encryption on becomes
        /// &lt;directory&gt;\work.dapi.
        /// </summary>
        public string GetProfilePath(string profileName)
        {
            return Path.Combine(_profileDirectory, profileName + GetCurrentProfileExtension());
        }

        /// <summary>
        /// Deletes only the file with the current extension; a profile stored in the other format
        /// counts as missing and raises FileNotFoundException.
        /// </summary>
        public void RemoveProfile(string strProfileName)
        {
            var profilePath = GetProfilePath(strProfileName);
            if (!File.Exists(profilePath))
            {
                throw new FileNotFoundException("Profile file not found", profilePath);
            }

            File.Delete(profilePath);
        }

        public void ImportProfileFromFile(string strFullPathToProfile)
        {
            var strProfileName = Path.GetFileNameWithoutExtension(strFullPathToProfile);
            var profile = new ZaltaVanProfile
            {
                ProfileName = strProfileName
            };

            // Parsing comes before the copy, so a file whose LoadFromFile call throws never
            // reaches the profile directory. The extension of the source file is not checked.
            profile.LoadFromFile(strFullPathToProfile);
            var newProfilePath = GetProfilePath(strProfileName);
            // The copy refuses an existing profile; with encryption on, it is then written again encrypted.
            File.Copy(strFullPathToProfile, newProfilePath);
            if (EncryptionEnabled)
            {
                profile.SaveToFile(newProfilePath);
            }
        }

        /// <summary>
        /// The body is parsed into a profile and then written by SaveToFile at the path for the
        /// current extension; the file name comes only from profileName.
        /// </summary>
        public void ImportProfileFromString(string profileName, string profileBody)
        {
            var newProfilePath = GetProfilePath(profileName);
            var profile = new ZaltaVanProfile
            {
                ProfileName = profileName
            };

            profile.LoadFromString(profileBody);
            profile.SaveToFile(newProfilePath);
        }

        /// <summary>
        /// Compares case-insensitively against the cached list from Load, not against the disk, and
        /// needs Profiles to be loaded.
        /// </summary>
        public bool ProfileExists(string strProfileName)
        {
            return Profiles.Any(p => p.Equals(strProfileName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Makes a copy named after the base name plus a number one higher than any number already
        /// in use. Trace for "myprof(2)" with existing "myprof" and "myprof(3)": the base name is
        /// "myprof", the highest number found is 3, and the new profile is "myprof(4)".
        /// </summary>
        public bool DuplicateProfile(string currentProfileName)
        {
            var startName = currentProfileName;

            // Check that `myprof(1)` finds the same name than `myprof`
            if (currentProfileName.Length > 3 && currentProfileName.EndsWith(')'))
            {
                // The suffix counts only when the text between the last "(" and the final ")"
                // parses as an int. For "myprof(2)", Length 9 gives index 6, and Substring(7, 1)
                // gives "2". "a(b)" keeps its full name.
                int indexParenthesis = currentProfileName.LastIndexOf('(');
                if (indexParenthesis > -1 &&
                    indexParenthesis < currentProfileName.Length &&
                    indexParenthesis <= (currentProfileName.Length - 3) &&
                    int.TryParse(currentProfileName.Substring(indexParenthesis + 1, currentProfileName.Length - indexParenthesis - 2), out _))
                {
                    startName = currentProfileName.Substring(0, indexParenthesis);
                }
            }

            // Find existing profiles with the same first letters, declared in startName
            var selectProfilesQuery = Profiles?.Where(p => p.StartsWith(startName));

            // Find first cipher number for the new name (always profile(1) if no existing profiles)
            // Note the new profile may be profile(1) even if in the currentProfileName the user has
            // selected a name profile(8). We don't care which profile is selected, only if the basename
            // and any newly inserted individual numbers are unique.
            var number = 1;
            // Profiles is null before Load, so the query is null too and the number stays 1.
            if (selectProfilesQuery != null)
            {
                foreach (var profile in selectProfilesQuery)
                {
                    // The prefix test is plain StartsWith, so "myprofile(7)" also matches "myprof"
                    // and would push the number to 8. The number is the highest suffix plus 1, not
                    // the first unused gap.
                    var indexParenthesis = profile.LastIndexOf('(');
                    if (indexParenthesis > -1 &&
                        indexParenthesis < profile.Length &&
                        indexParenthesis <= (profile.Length - 3) &&
                        int.TryParse(profile.Substring(indexParenthesis + 1, profile.Length - indexParenthesis - 2), out var profileNumber) &&
                        profileNumber >= number)
                    {
                        number = profileNumber + 1;
                    }
                }
            }

            var newName = $"{startName}({number})";

            var success = false;

            var currentProfilePath = GetProfilePath(currentProfileName);

            var path = Path.GetDirectoryName(currentProfilePath);
            if (path != null)
            {
                var newProfilePath = GetProfilePath(newName);
                // File.Copy without overwrite throws IOException if the target exists, for example
                // a file on disk that the cached Profiles list did not show.
                File.Copy(currentProfilePath, newProfilePath);
                success = true;
            }

            return success;
        }

        /// <summary>
        /// File.Move throws if a profile with the new name already has a file with the current
        /// extension; Profiles keeps the old name until the next Load.
        /// </summary>
        public void RenameProfile(string strProfileName, string newProfileName)
        {
            var fileOldName = GetProfilePath(strProfileName);
            var fileNewName = GetProfilePath(newProfileName);
            File.Move(fileOldName, fileNewName);
        }

        /// <summary>
        /// The file path comes from the name and the current extension, so the format on disk has
        /// to match EncryptionEnabled.
        /// </summary>
        public ZaltaVanProfile LoadProfile(string profileName)
        {
            return LoadProfileFromFile(profileName, GetProfilePath(profileName));
        }

        public ZaltaVanProfile LoadProfileFromFile(string profileName, string fileName)
        {
            var profile = new ZaltaVanProfile
            {
                ProfileName = profileName
            };

            profile.LoadFromFile(fileName);
            return profile;
        }

        public string LoadProfileToString(string profileName)
        {
            return ZaltaVanProfile.LoadToString(GetProfilePath(profileName));
        }

        public ZaltaVanProfile LoadProfileFromString(string profileName, string profileBody)
        {
            var profile = new ZaltaVanProfile
            {
                ProfileName = profileName
            };

            profile.LoadFromString(profileBody);
            return profile;
        }

        public void SaveProfileToFile(ZaltaVanProfile profile, string fileName)
        {
            profile.SaveToFile(fileName);
        }

        /// <summary>
        /// The target file is named after profile.ProfileName, so changing that property saves to a
        /// different file rather than renaming the old one.
        /// </summary>
        public void SaveProfileToFile(ZaltaVanProfile profile)
        {
            profile.SaveToFile(GetProfilePath(profile.ProfileName));
        }

        public void SaveProfile(ZaltaVanProfile profile)
        {
            SaveProfileToFile(profile);
        }

        /// <summary>
        /// Converts every file in the directory with the matching extension, including "~" names,
        /// and does not change EncryptionEnabled, which the caller has to set to match. Each file
        /// is written in its new form before the original is deleted. If the write fails, the
        /// original is kept. If only the delete fails, both copies remain.
        /// </summary>
        public void EncryptDecryptProfiles(bool encrypt)
        {
            if (!Directory.Exists(_profileDirectory))
            {
                return;
            }

            var failures = new List<Exception>();
            if (encrypt)
            {
                var profiles = Directory.GetFiles(_profileDirectory);
                foreach (var file in profiles)
                {
                    if (file.EndsWith(ProfileExtension))
                    {
                        var name = Path.GetFileNameWithoutExtension(file);
                        try
                        {
                            var content = File.ReadAllBytes(file);
                            Native.EncryptedFile.WriteAllBytes(Path.Combine(_profileDirectory, name + ProfileExtensionEncrypted), content);
                            File.Delete(file);
                        }
                        catch (Exception e)
                        {
                            // The error is collected instead of thrown, so one bad file does not
                            // stop the others; files already converted stay converted.
                            failures.Add(e);
                        }
                    }
                }
            }
            else
            {
                var profiles = Directory.GetFiles(_profileDirectory);
                foreach (var file in profiles)
                {
                    if (file.EndsWith(ProfileExtensionEncrypted))
                    {
                        var name = Path.GetFileNameWithoutExtension(file);

                        try
                        {
                            var content = Native.EncryptedFile.ReadAllBytes(file);
                            File.WriteAllBytes(Path.Combine(_profileDirectory, name + ProfileExtension), content);
                            File.Delete(file);
                        }
                        catch (Exception e)
                        {
                            failures.Add(e);
                        }
                    }
                }
            }

            if (failures.Count > 0)
            {
                // Thrown only after every file has been tried, with one inner exception per failed
                // file.
                throw new AggregateException(failures);
            }
        }
    }
}
