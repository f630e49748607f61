/*
 * Parses an XML installation log into a ClmInstallationResult. The path overload opens the file
 * and passes it to the stream overload. That overload loads an XmlDocument, creates the result and
 * hands both to ParseXml. ParseXml checks the root element, then fills ExitCode, Message and the
 * blocking process list in that order through the Get helpers, each of which searches the whole
 * document by tag name. Missing, duplicate or unparsable values surface as NotSupportedException,
 * so a caller gets no partly filled result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Alrinor.Setup.Infinity.Mba.ClmXmlLog
{
    static class ClmXmlLogReader
    {
        const string XmlAttributeNameName = "Name";
        const string XmlAttributeNamePath = "Path";
        const string XmlAttributeNamePid = "PID";
        const string XmlAttributeNameType = "Type";
        const string XmlNodeNameBlockingProcesses = "BlockingProcesses";
        const string XmlNodeNameClmInstallationLog = "ClmInstallationLog";
        const string XmlNodeNameExitCode = "ExitCode";
        const string XmlNodeNameMessage = "Message";
        const string XmlNodeNameProcess = "Process";
        public static ClmInstallationResult Read(Stream clmXmlLogStream)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With XmlResolver set to null, external DTDs and entities referenced by the log are
            // not fetched while loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(clmXmlLogStream);

            ClmInstallationResult clmInstallationResult = new ClmInstallationResult();

            ParseXml(xmlDoc, clmInstallationResult);

            return clmInstallationResult;
        }

        public static ClmInstallationResult Read(string clmXmlLogPath)
        {
            // The file is opened read-only with FileShare.Read, so other readers may keep it open,
            // and it is disposed once parsing returns or throws.
            using (FileStream clmXmlLogFileStream = new FileStream(clmXmlLogPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return Read(clmXmlLogFileStream);
            }
        }

        static ClmBlockingProcessInfo GetBlockingProcess(XmlNode processNode)
        {
            ClmBlockingProcessInfo blockingProcess = new ClmBlockingProcessInfo();

            // A missing node, attribute list or PID attribute yields null, which TryParse rejects,
            // so every process must carry an integer PID, e.g. PID="abc" throws; the other
            // attributes may be absent and stay null.
            if (!int.TryParse(processNode?.Attributes?[XmlAttributeNamePid]?.Value, out int parsedProcessId))
                throw new NotSupportedException($"Couldn't parse PID attribute value '{processNode?.Attributes?[XmlAttributeNamePid]?.Value}' as int");

            blockingProcess.ProcessType = processNode?.Attributes?[XmlAttributeNameType]?.Value;
            blockingProcess.ProcessName = processNode?.Attributes?[XmlAttributeNameName]?.Value;
            blockingProcess.ProcessId = parsedProcessId;
            blockingProcess.Path = processNode?.Attributes?[XmlAttributeNamePath]?.Value;

            return blockingProcess;
        }

        static IEnumerable<ClmBlockingProcessInfo> GetBlockingProcesses(XmlDocument xmlDoc)
        {
            XmlNodeList blockingProcessesNodeList = xmlDoc.GetElementsByTagName(XmlNodeNameBlockingProcesses);

            // Zero BlockingProcesses elements mean no blockers and give an empty list; two or more
            // anywhere in the document are rejected.
            if (blockingProcessesNodeList.Count > 1)
                throw new NotSupportedException($"There should be maximum one '<{XmlNodeNameBlockingProcesses}>' node. Found: {blockingProcessesNodeList.Count}");

            List<ClmBlockingProcessInfo> resultList = new List<ClmBlockingProcessInfo>();

            if (blockingProcessesNodeList.Count == 0)
                return resultList;

            // Only direct children whose name is exactly Process, compared case-sensitively, are
            // taken; comments and other elements are skipped.
            foreach (XmlNode processNode in blockingProcessesNodeList[0].Cast<XmlNode>().Where(x => x.Name.Equals(XmlNodeNameProcess)))
                resultList.Add(GetBlockingProcess(processNode));

            return resultList;
        }

        static int GetExitCode(XmlDocument xmlDoc)
        {
            XmlNodeList exitCodeNodeList = xmlDoc.GetElementsByTagName(XmlNodeNameExitCode);

            // GetElementsByTagName searches every depth, so an ExitCode element nested anywhere
            // counts toward the single required match.
            if (exitCodeNodeList.Count != 1)
                throw new NotSupportedException($"There should be exactly one '<{XmlNodeNameExitCode}>' node. Found: {exitCodeNodeList.Count}");

            // InnerText must parse as a decimal int; e.g. -1 parses, while hexadecimal text such
            // as 0x643 fails and throws.
            if (!int.TryParse(exitCodeNodeList[0].InnerText, out int exitCode))
                throw new NotSupportedException($"Cannot parse exit code '{exitCodeNodeList[0].InnerText}' as int value");

            return exitCode;
        }

        static string GetMessage(XmlDocument xmlDoc)
        {
            XmlNodeList messageNodeList = xmlDoc.GetElementsByTagName(XmlNodeNameMessage);

            if (messageNodeList.Count != 1)
                throw new NotSupportedException($"There should be exactly one '<{XmlNodeNameMessage}>' node. Found: {messageNodeList.Count}");

            // The text is returned as is, so an empty Message element gives an empty string rather
            // than an error.
            return messageNodeList[0].InnerText;
        }

        static void ParseXml(XmlDocument xmlDoc, ClmInstallationResult installationResult)
        {
            if (xmlDoc == null)
                throw new ArgumentNullException(nameof(xmlDoc));

            // The null-conditional makes a document with no root element fail this check too,
            // reporting an empty root name.
            if (xmlDoc.DocumentElement?.Name != XmlNodeNameClmInstallationLog)
                throw new NotSupportedException($"Root element of the xml log is not '{XmlNodeNameClmInstallationLog}' but '{xmlDoc.DocumentElement?.Name}'. Log is not supported");

            // The order decides which error is thrown first: an ExitCode problem is reported
            // before any Message or process problem.
            installationResult.ExitCode = GetExitCode(xmlDoc);
            installationResult.Message = GetMessage(xmlDoc);
            installationResult.BlockingProcesses.AddRange(GetBlockingProcesses(xmlDoc));
        }
    }
}
