/*
 * Maps integer message ids to English format strings for errors, confirmation prompts and progress
 * labels, and builds the final text on request. The public constants name the ids. The static
 * constructor fills one private dictionary with a format per id. Message looks an id up and fills
 * the placeholders in its format from the caller's arguments. An id with no entry returns a marker
 * string that holds the number, so nothing is thrown. A format whose placeholders need more
 * arguments than were passed makes string.Format throw.
 */
using System.Collections.Generic;

namespace SelviZa.CloudWorx.Cyclone
{
    /// <summary>
    /// Static and internal, with no instance state. The only state is the id-to-format map, built
    /// once by the static constructor and only read afterwards by Message.
    /// </summary>
    internal static class CmDBC
    {
        #region Error Messages

        /// <summary>
        /// Ids are plain ints grouped by range. Every name ending in Fmt maps to text with at least
        /// one placeholder, and the other names map to plain text, so the suffix tells a caller
        /// whether Message needs arguments.
        /// </summary>
        public const int CycloneExceptionFmt = 7000;
        public const int LicFailThreadFmt = 7001;
        public const int LicRcvFailThreadFmt = 7002;
        /// <summary>
        /// Numbering skips 7004 and 7005 after this id. Passing an unassigned number to Message
        /// returns the marker text rather than a message.
        /// </summary>
        public const int LicGetMsgHowToDo = 7003;
        public const int LicFailCnvAddrFmt = 7006;
        public const int LicFailConnSvrFmt = 7008;
        public const int LicFailSendReqFmt = 7009;
        public const int LicFailRcvRespFmt = 7010;
        public const int LicFailPermission = 7012;
        public const int LicFinalizeConnFmt = 7014;
        public const int LicFailSocketFmt = 7015;
        public const int LicErrorProtocol = 7016;
        public const int LicFailSocket20 = 7017;
        public const int LicSvrNotRunFmt = 7025;
        public const int FailConnDbOnSvrFmt = 7034;
        public const int DbNeedOptimizeFmt = 7035;
        public const int NoDirectoryFmt = 7036;
        public const int UpdatePhase1Fail = 7037;
        public const int UpdatePhase1Cancel = 7038;
        public const int UpdatePhase1FailC = 7039;
        public const int UpdatePhase1FailR = 7040;
        public const int UnableCreateDb = 7042;
        public const int FailAuthenticate = 7044;
        public const int UnrecoverableError = 7045;
        public const int InternalErrorRpt = 7046;
        public const int CantDestroyRemoteDb = 7050;
        public const int NeedCloseViewers = 7051;
        public const int NeedCloseMsView = 7052;
        public const int ToPermDeleteDbs = 7053;
        public const int ConfirmDeletion = 7054;
        public const int ConfirmPermDelDbs = 7055;
        public const int FailDelDbConnFmt = 7056;
        /// <summary>
        /// The administrator-login texts start a new block at 7100. None of them has a placeholder,
        /// so any arguments passed with these ids are ignored.
        /// </summary>
        public const int AdminFailAccessSvr = 7100;
        public const int AdminNoDirDb = 7101;
        public const int AdminNoSecuRec = 7102;
        public const int AdminNoRemotePwd = 7103;
        public const int AdminWrongPwd = 7104;
        /// <summary>
        /// This block of names starts at 7120 and covers the checks on names, files and objects
        /// when something is created.
        /// </summary>
        public const int OcInvalidDbName = 7120;
        public const int OcInvalidRemoveDb = 7121;
        public const int OcDbNameResvFmt = 7122;
        public const int OcDirNotExistFmt = 7123;
        public const int OcInvalidCharFn = 7124;
        public const int OcDbExistFmt = 7125;
        public const int OcDbExistWFmt = 7126;
        public const int OcCantCreateAtRoot = 7127;
        public const int OcCantCreateObj = 7128;
        public const int OcParentNull = 7129;
        public const int OcInvalidName = 7130;
        public const int OcSupportFat32 = 7131;
        /// <summary>
        /// This block starts at 7140. Each Fmt entry here takes the database or server name as {0},
        /// and two of them also take a file path as {1}.
        /// </summary>
        public const int PtDbAlreadyOpenFmt = 7140;
        public const int PtDbIsNotOpenFmt = 7141;
        public const int PtAlreadyConnSvrFmt = 7142;
        public const int PtNotConnSvrFmt = 7143;
        public const int PtDbConnNotCloseFmt = 7144;
        public const int PtTooManyUsersFmt = 7145;
        public const int PtOutOfMemory = 7146;
        public const int PtDbNotAvailFmt = 7147;
        public const int PtDbNotAccessFmt = 7148;
        public const int PtDbNotSharableFmt = 7149;
        public const int PtDiskIsFullFmt = 7150;
        public const int PtDbAlreadyExistFmt = 7151;
        public const int PtDbOldVersionFmt = 7152;
        public const int PtSvrUnavailFmt = 7153;
        public const int PtLicNotRunningFmt = 7154;
        public const int PtLowlvlNeedRepair = 7155;
        public const int PtRcvyFileError = 7156;
        public const int PtRcvyMissing = 7157;
        public const int PtUserBreak = 7158;
        /// <summary>
        /// The progress labels start at 7170. Names ending in Dot map to labels that end in an
        /// ellipsis, and none of the labels has a placeholder.
        /// </summary>
        public const int OpCollectObjsDot = 7170;
        public const int OpLockObjsDot = 7171;
        public const int OpRemoveObsObjsDot = 7172;
        public const int OpRemoveTempObjsDot = 7173;
        public const int OpPrioritizeObjsDot = 7174;
        public const int OpUpdateOldObjsDot = 7175;
        public const int OpCheckDbDot = 7176;
        public const int OpProcessObjsDot = 7177;
        public const int OpUpdatePointClouds = 7178;
        public const int OpUpdatePcAddInfo = 7179;
        public const int OpReplacePipingDot = 7182;
        public const int OpWaitForRemovalDot = 7183;
        public const int OpRemoveDelObjDot = 7184;
        public const int UpgradingObsObjDot = 7185;
        public const int ConvertingCloudsDot = 7186;
        public const int CommitingClouds = 7187;
        public const int CmReoFileDelete = 7188;
        public const int CmBackupCreateF = 7189;
        public const int CompactingDbDot = 7190;
        public const int CheckingDbDot = 7191;
        public const int OpCheckWrappersDot = 7192;
        public const int OpCheckObjectsDot = 7193;
        public const int OpUpdatSchemaDot = 7194;
        public const int OpFailed = 7195;
        public const int OpReplacingPcDot = 7196;
        public const int ConvertingBlocksDot = 7197;
        public const int ComputingNormalsDot = 7198;

        /// <summary>
        /// The option and confirmation texts start at 7203, leaving 7199 to 7202 unassigned.
        /// </summary>
        public const int OptimizeDbOptions = 7203;
        public const int OptSelOptions = 7204;
        public const int DoYouAddMultiDb = 7205;
        public const int ConfigureDbOnFmt = 7206;
        public const int WarnFATDeprecated = 7207;
        public const int DbRcvyFolderNFound = 7208;
        public const int DbNeedOptimize = 7209;
        public const int DbBeenRepaired = 7210;
        public const int DbRecovyMoreInfo1 = 7211;
        public const int DbRecovyMoreFmt1 = 7212;
        public const int DbRecovyMoreFmt2 = 7213;
        public const int DbRecoveryFolder = 7214;
        public const int DbRecovyNoAccFmt = 7215;
        public const int DbRecovyRecommd = 7216;
        public const int DbRecovyContinue = 7217;
        public const int DbCorrupPossible = 7218;
        public const int DbCompFollowingDbs = 7219;
        public const int DbCompAskContinue = 7220;
        public const int ConfirmCompaction = 7221;
        public const int DbBackupConfirm1 = 7222;
        public const int DbBackupFmt1 = 7223;
        public const int DbBackupFmt2 = 7224;
        public const int ConfirmBackupBfCp = 7225;
        public const int DbBackupConfirm2 = 7226;
        public const int DbBackupFmt3 = 7227;
        public const int DbBackupFmt4 = 7228;
        public const int DbBackupContinue = 7229;
        public const int ConfirmCpWoBackup = 7230;

        #endregion

        #region Public

        /// <summary>
        /// Keys are the constants above and values are string.Format patterns. The static
        /// constructor is the only code that writes to it, and Message only reads it.
        /// </summary>
        private static readonly Dictionary<int, string> _MessageMap;

        /// <summary>
        /// Returns the formatted text for messageId. For example, Message(NoDirectoryFmt, "Site",
        /// "SRV1") yields "No directory entry was found for database", a line break, then "\"Site\"
        /// on server SRV1.". Extra arguments beyond the highest placeholder are ignored. Too few
        /// arguments raise FormatException. An explicit null array raises ArgumentNullException
        /// from string.Format.
        /// </summary>
        public static string Message(int messageId, params object[] args)
        {
            string format;
            // When the id is missing, args are not used at all and the result is "**MSG_" followed
            // by the number, so 7004 gives "**MSG_7004". A missing text then shows up visibly in
            // the UI and does not raise an exception.
            return _MessageMap.TryGetValue(messageId, out format)
                       ? string.Format(format, args)
                       : string.Format("**MSG_{0}", messageId);
        }

        #endregion

        /// <summary>
        /// Runs once, before Message first executes. Reading one of the const ids does not run it,
        /// because a const value is compiled into the caller. If this constructor threw, every
        /// later call to Message would throw TypeInitializationException.
        /// </summary>
        static CmDBC()
        {
            // Entries are set through the indexer, not Add, so a repeated key would silently
            // replace the earlier text instead of throwing. Each id below is assigned once.
            _MessageMap = new Dictionary<int, string>();

            // {0} is filled from the first argument using its ToString, so
            // Message(CycloneExceptionFmt, 12) gives "Cyclone exception (Error = 12)".
            _MessageMap[CmDBC.CycloneExceptionFmt] = "Cyclone exception (Error = {0})";
            // The licensing failure formats from here on each take a single error value as {0}.
            // The entries without Fmt in their names have no placeholder.
            _MessageMap[CmDBC.LicFailThreadFmt] = "Failure in licensing thread.  (Error {0})";
            _MessageMap[CmDBC.LicRcvFailThreadFmt] = "Receive failure in licensing thread.  (Error {0})";
            _MessageMap[CmDBC.LicGetMsgHowToDo] =
                "Got a message from the license server, but I didn't know what to do with it??";
            _MessageMap[CmDBC.LicFailCnvAddrFmt] =
                "Unable to convert requested host name to a valid network address. (Error {0})";
            _MessageMap[CmDBC.LicFailConnSvrFmt] = "Unable to connect to the license server. (Error {0})";
            _MessageMap[CmDBC.LicFailSendReqFmt] = "Unable to send request to the license server. (Error {0})";
            _MessageMap[CmDBC.LicFailRcvRespFmt] = "Unable to receive response from the license server. (Error {0})";
            _MessageMap[CmDBC.LicFailPermission] = "Failed to receive permission to connect to server.";
            _MessageMap[CmDBC.LicFinalizeConnFmt] = "Unable to finalize the server connection process. (Error {0})";
            _MessageMap[CmDBC.LicFailSocketFmt] =
                "Unable to create a socket to access the license server. (Error {0})";
            _MessageMap[CmDBC.LicErrorProtocol] =
                "Internal error in connection protocol. Please report this.";
            _MessageMap[CmDBC.LicFailSocket20] =
                "Unable to initialize Windows Sockets.  You may need to obtain and install Winsock 2.0 on this machine.";
            // The escaped quotes put the service name in double quotes, and the server name passed
            // as the only argument is appended at the end.
            _MessageMap[CmDBC.LicSvrNotRunFmt] = "The NT Service \"Alrinor HDS Server\" is not running on {0}";
            // Two placeholders: the first argument is shown in quotes after a line break, and the
            // second follows "on server". The caller must pass them in that order.
            _MessageMap[CmDBC.FailConnDbOnSvrFmt] =
                "Unable to establish a connection to:\n\"{0}\" on server {1}";
            _MessageMap[CmDBC.DbNeedOptimizeFmt] = "The database \"{0}\" must be optimized first.";
            _MessageMap[CmDBC.NoDirectoryFmt] =
                "No directory entry was found for database\n\"{0}\" on server {1}.";
            _MessageMap[CmDBC.UpdatePhase1Fail] = "Database update (Phase 1) failed to complete.";
            _MessageMap[CmDBC.UpdatePhase1Cancel] = "Database update (Phase 1) was cancelled.";
            _MessageMap[CmDBC.UpdatePhase1FailC] =
                "Database update (Phase 1) failed to complete.\n\nPlease check your software installation.";
            _MessageMap[CmDBC.UpdatePhase1FailR] =
                "Database update (Phase 1) failed to complete (Repair failed).";
            _MessageMap[CmDBC.UnableCreateDb] = "Unable to create Database";
            _MessageMap[CmDBC.FailAuthenticate] = "Unable to authenticate.";
            _MessageMap[CmDBC.UnrecoverableError] = "Cyclone internal error (unrecoverable)";
            _MessageMap[CmDBC.InternalErrorRpt] = "Cyclone internal error";
            _MessageMap[CmDBC.CantDestroyRemoteDb] = "Cannot destroy remote database";
            _MessageMap[CmDBC.NeedCloseViewers] =
                "You must shut down all Cyclone viewers\nincluding the Navigator before Destroying a Database.";
            _MessageMap[CmDBC.NeedCloseMsView] =
                "You need to make sure that no ModelSpace View\nis currently open.";
            _MessageMap[CmDBC.ToPermDeleteDbs] =
                "Do you wish to permanently delete the\nselected databases from the file system?";
            _MessageMap[CmDBC.ConfirmDeletion] = "Confirm Deletion";
            // Repeats the question of ToPermDeleteDbs and adds warning paragraphs separated by
            // blank lines. It has no placeholder, so it needs no arguments.
            _MessageMap[CmDBC.ConfirmPermDelDbs] =
                "FINAL CONFIRMATION\n\nDo you wish to PERMANENTLY delete the\nselected databases from the file system?\n\nThis will ERASE the files for the selected\ndatabases from the disk.\n\nCyclone will NOT be able to recover any data\nfrom the destroyed databases.";
            // The database name passed as {0} sits indented and quoted on its own line, between
            // the heading and the explanation.
            _MessageMap[CmDBC.FailDelDbConnFmt] =
                "Unable to Destroy Database\n  \"{0}\"\n\nAnother user is currently connected to this database.";
            _MessageMap[CmDBC.AdminFailAccessSvr] =
                "Administrator login failed; Could not access server.";
            _MessageMap[CmDBC.AdminNoDirDb] =
                "Administrator login failed; Server has no directory database.";
            _MessageMap[CmDBC.AdminNoSecuRec] =
                "Administrator login failed; Directory database has no access security record.";
            _MessageMap[CmDBC.AdminNoRemotePwd] =
                "Administrator login failed; No remote password has been set for this server.";
            _MessageMap[CmDBC.AdminWrongPwd] =
                "Administrator login failed; Incorrect password.";
            _MessageMap[CmDBC.OcInvalidDbName] =
                "Please enter a logical database name (what to call the database)\nand/or a database filename (where the database resides on disk).";
            _MessageMap[CmDBC.OcInvalidRemoveDb] =
                "When using remote database administration, you must enter a full,\nvalid physical path and file name for the database on the remote machine.";
            _MessageMap[CmDBC.OcDbNameResvFmt] =
                "The database  \"{0}\"\nIs reserved. Please enter a different name.";
            // Needs two arguments: {0} is shown as the file that cannot be created, and {1} as the
            // missing directory. Passing only one throws FormatException.
            _MessageMap[CmDBC.OcDirNotExistFmt] =
                "Cannot create the database file\n   \"{0}\"\nThe directory\n   \"{1}\"\ndoes not exist.";
            // The doubled backslash in the literal shows as one backslash at the head of the list
            // of forbidden characters. There are no braces, so arguments are ignored.
            _MessageMap[CmDBC.OcInvalidCharFn] =
                "Please select a valid database filename.\n\\ / : * \" < > | are not allowed.";
            _MessageMap[CmDBC.OcDbExistFmt] =
                "The database \"{0}\"\nalready exists on this server.\n\nPlease enter a unique database name.";
            _MessageMap[CmDBC.OcDbExistWFmt] = "This database already exists with a different name \n(\"{0}\").";
            _MessageMap[CmDBC.OcCantCreateAtRoot] = "Cannot add child at root level";
            _MessageMap[CmDBC.OcCantCreateObj] = "Could not create object";
            _MessageMap[CmDBC.OcParentNull] = "Parent for the object to be created is NULL";
            _MessageMap[CmDBC.OcInvalidName] = "Default name for the object was forced but was not provided.";
            _MessageMap[CmDBC.OcSupportFat32] = "Cannot create database on FAT32 format drive.";
            _MessageMap[CmDBC.PtDbAlreadyOpenFmt] = "The database {0} is already open.";
            _MessageMap[CmDBC.PtDbIsNotOpenFmt] = "The database {0} is not open.";
            _MessageMap[CmDBC.PtAlreadyConnSvrFmt] = "Connection to the server {0} has already been established.";
            _MessageMap[CmDBC.PtNotConnSvrFmt] = "Connection to the server {0} has not been established yet.";
            _MessageMap[CmDBC.PtDbConnNotCloseFmt] = "The connection to the database {0} is not closed yet.";
            _MessageMap[CmDBC.PtTooManyUsersFmt] =
                "The maximum number of clients connected to\nthe server {0} has been reached.\nWait and try again.";
            _MessageMap[CmDBC.PtOutOfMemory] = "The database system ran out of memory.";
            // Takes two arguments: {0} as the database name in the first sentence, and {1} as the
            // file path on its own indented line.
            _MessageMap[CmDBC.PtDbNotAvailFmt] =
                "The database {0} could not be found.\nCheck that the database file\n {1}\nis available.";
            // Uses the same two-argument layout as the previous entry, so a caller can pass the
            // same name and path to either id.
            _MessageMap[CmDBC.PtDbNotAccessFmt] =
                "The database {0} could not be accessed.\nCheck that the database file\n {1}\nis not read-only, or on a non-writable device.";
            _MessageMap[CmDBC.PtDbNotSharableFmt] =
                "The database {0} could not be shared.\nRun \"SHARE.EXE\".";
            _MessageMap[CmDBC.PtDiskIsFullFmt] = "The disk containing the database {0} is full.";
            _MessageMap[CmDBC.PtDbAlreadyExistFmt] = "The database {0} already exists.";
            _MessageMap[CmDBC.PtDbOldVersionFmt] =
                "The database {0} has an older version.\nYou need to optimize the database.";
            _MessageMap[CmDBC.PtSvrUnavailFmt] =
                "The server {0} is physically unavailable through the network.\nCheck that the server is accessible.";
            _MessageMap[CmDBC.PtLicNotRunningFmt] =
                "The \"Alrinor HDS Server\" service is not running on the server {0}.\nCheck that the service is running on the server.";
            _MessageMap[CmDBC.PtLowlvlNeedRepair] =
                "Low-level error detected. You must run \"Compact\" to fix it";
            _MessageMap[CmDBC.PtRcvyFileError] = "Problem with recovery file.";
            _MessageMap[CmDBC.PtRcvyMissing] = "No recovery file found.";
            _MessageMap[CmDBC.PtUserBreak] = "Process terminated by a user break.";
            // The progress labels from here to the options block are fixed text with no
            // placeholders.
            _MessageMap[CmDBC.OpCollectObjsDot] = "Collecting objects...";
            _MessageMap[CmDBC.OpLockObjsDot] = "Locking objects...";
            _MessageMap[CmDBC.OpRemoveObsObjsDot] = "Removing obsolete objects...";
            _MessageMap[CmDBC.OpRemoveTempObjsDot] = "Removing temporary objects...";
            _MessageMap[CmDBC.OpPrioritizeObjsDot] = "Prioritizing objects...";
            _MessageMap[CmDBC.OpUpdateOldObjsDot] = "Upgrading obsolete/old version objects...";
            _MessageMap[CmDBC.OpCheckDbDot] = "Checking Database...";
            _MessageMap[CmDBC.OpProcessObjsDot] = "Processing Objects...";
            _MessageMap[CmDBC.OpUpdatePointClouds] = "Updating Point Clouds";
            _MessageMap[CmDBC.OpUpdatePcAddInfo] = "Updating Point Clouds - adding info structures";
            _MessageMap[CmDBC.OpReplacePipingDot] = "Replacing old piping-branches...";
            _MessageMap[CmDBC.OpWaitForRemovalDot] = "Waiting for removal...";
            _MessageMap[CmDBC.OpRemoveDelObjDot] = "Removing deleted objects...";
            _MessageMap[CmDBC.ConvertingCloudsDot] = "Converting Point Clouds...";
            _MessageMap[CmDBC.CommitingClouds] = "Commiting Converted Point Clouds...";
            _MessageMap[CmDBC.CmReoFileDelete] = "Could not delete existing .reo file";
            _MessageMap[CmDBC.CmBackupCreateF] = "Could not create backup file";
            _MessageMap[CmDBC.CompactingDbDot] = "Compacting database...";
            _MessageMap[CmDBC.CheckingDbDot] = "Checking database...";
            _MessageMap[CmDBC.OpCheckWrappersDot] = "Checking wrappers...";
            _MessageMap[CmDBC.OpCheckObjectsDot] = "Checking objects...";
            _MessageMap[CmDBC.OpUpdatSchemaDot] = "Updating database for new program version...";
            _MessageMap[CmDBC.OpFailed] = "Optimization failed";
            _MessageMap[CmDBC.OpReplacingPcDot] = "Replacing Point Clouds...";
            _MessageMap[CmDBC.ConvertingBlocksDot] = "Converting Point Blocks...";
            _MessageMap[CmDBC.ComputingNormalsDot] = "Computing Normals...";
            _MessageMap[CmDBC.OptimizeDbOptions] = "Optimize Database Options";
            _MessageMap[CmDBC.OptSelOptions] = "Please select the optional optimizations to apply.";
            _MessageMap[CmDBC.DoYouAddMultiDb] =
                "You have selected multiple files.\nEach logical database name will be\nderived from the corresponding filename.\n\nDo you wish to add these databases?";
            _MessageMap[CmDBC.ConfigureDbOnFmt] = "Configure Databases on {0}";
            _MessageMap[CmDBC.WarnFATDeprecated] =
                "We strongly recommend that databases be located\nonly on a disk drive using the NTFS file system.\nOther file systems (FAT16, FAT32) have size limitations\nand may not preserve database integrity as well as NTFS.";
            _MessageMap[CmDBC.DbRcvyFolderNFound] = "Database Recovery Folder Not Found";
            // Ends with a newline, as do several entries below, so any text joined after it starts
            // on a fresh line.
            _MessageMap[CmDBC.DbNeedOptimize] = "Following databases need to be optimized.\n";
            _MessageMap[CmDBC.DbBeenRepaired] = "Following files have been repaired.\n";
            _MessageMap[CmDBC.DbRecovyMoreInfo1] =
                "If the database was copied from another location, locate the corresponding\nrecovery folder and copy it to the database folder before proceeding.\n";
            // In this literal, "\\{0}.imp\\\"" renders as a backslash, the argument, ".imp", a
            // backslash and a closing quote. With {0} = "Site", the line reads
            // "recovery\Site.imp\" in quotes.
            _MessageMap[CmDBC.DbRecovyMoreFmt1] =
                "The recovery folder is in the same folder as the original database and is named:\n  \"recovery\\{0}.imp\\\"\n";
            // Needs four arguments, and the last line joins {2} and {3} with no separator. For
            // example, with ("Site", @"D:\data\", @"D:\data\", "Site") the last line reads
            // D:\data\Site.imp\, so {2} must carry its own trailing backslash.
            _MessageMap[CmDBC.DbRecovyMoreFmt2] =
                "Copy the entire sub-folder\n  \"{0}.imp\\\"\nand its contents to the folder\n  \"{1}\"\nresulting in the sub-folder\n  \"{2}{3}.imp\\\"";
            _MessageMap[CmDBC.DbRecoveryFolder] = "Database Recovery Folder";
            // The database name passed as {0} is indented on its own line, and a trailing newline
            // follows it.
            _MessageMap[CmDBC.DbRecovyNoAccFmt] =
                "Warning: The database recovery folder is not accessible for the database:\n  {0}\n";
            _MessageMap[CmDBC.DbRecovyRecommd] =
                "It is strongly recommended that you cancel this operation and restore the\nrecovery folder for this database, or cancel this operation and contact\nAlrinor Geosystems HDS technical support.\n";
            // Ends with a question and a newline, so further text joined after it starts on a new
            // line.
            _MessageMap[CmDBC.DbRecovyContinue] =
                "You are about to open a database without its recovery folder.\nThis may cause data loss or data corruption in some situations.\n\nAre you sure you wish to continue opening this database?\n";
            _MessageMap[CmDBC.DbCorrupPossible] = "Warning: Database Corruption Possible";
            _MessageMap[CmDBC.DbCompFollowingDbs] = "You have selected the following databases for compaction:\n";
            _MessageMap[CmDBC.DbCompAskContinue] =
                "Database compaction will require some time per database.\nDo you still wish to compact these databases?\n";
            _MessageMap[CmDBC.ConfirmCompaction] = "Confirm Compaction";
            // This text is identical to DbBackupConfirm2. Both ids exist, so either can be passed
            // and they render the same.
            _MessageMap[CmDBC.DbBackupConfirm1] =
                "It is strongly recommended that you backup the database\nbefore running this compaction process.\n";
            _MessageMap[CmDBC.DbBackupFmt1] = "Do you wish to backup these databases to\n  \"{0}\"?\n";
            // {0} is the size in megabytes as passed. For example, 512 gives "This will take
            // approximately 512 MB of disk space." followed by a newline.
            _MessageMap[CmDBC.DbBackupFmt2] = "This will take approximately {0} MB of disk space.\n";
            _MessageMap[CmDBC.ConfirmBackupBfCp] = "Confirm Backup Before Compaction";
            _MessageMap[CmDBC.DbBackupConfirm2] =
                "It is strongly recommended that you backup the database\nbefore running this compaction process.\n";
            // {0} is followed by a space before the line break, so the drive name reads "on X: "
            // at the end of the first line.
            _MessageMap[CmDBC.DbBackupFmt3] =
                "There is currently insufficient space on {0} \nto backup the selected databases.\n";
            // Takes the required space in megabytes as its only argument, and ends with a newline
            // like DbBackupFmt2.
            _MessageMap[CmDBC.DbBackupFmt4] =
                "Approximately {0} MB of disk space is needed\nto back up the selected databases.\n";
            _MessageMap[CmDBC.DbBackupContinue] = "Do you wish to continue without backing up?\n";
            _MessageMap[CmDBC.ConfirmCpWoBackup] = "Confirm Compaction Without Backup";
        }
    }
}
