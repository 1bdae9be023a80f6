#!/bin/bash
# Starts the program the way the ERP host does (a stand-in of the host's part of a start).
#   stubs/start.sh run|menu|design        start with the sample input stubs/Start/<action>.xml
#   stubs/start.sh schedule SRS<id>       run schedule SRS<id> unattended (after a run or menu start)
# It builds the program if needed, writes the installer's registry value BaseDir into Mono's
# registry, copies the sample to a temporary input file (the program deletes it) with the report
# service's folder filled in, and starts the program under Mono (under Xvfb where there is no display).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
action=${1:?usage: stubs/start.sh run|menu|design|schedule [SRS<id>]}
bin=$here/../src/bin/Release/net48
[ -f "$bin/BELMEVELReportingServices.exe" ] || dotnet build "$here/../src/SRS_Reporting_Services_Server.csproj" -c Release -nologo -v q
bin=$(cd "$bin" && pwd)
# The report service stand-in's folder (it keeps its templates in the ERP host's data next to the program).
service=${SRS_SERVICE_DIR:-/tmp/srs-service}
csharp -e "Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@\"Software\\BELMEVEL\\e.net solutions\").SetValue(\"BaseDir\", \"$bin\");"
export MONO_IOMAP=all
run=""
[ -n "${DISPLAY:-}" ] || run="xvfb-run -a"
case $action in
  schedule)
    id=${2:?usage: stubs/start.sh schedule SRS<id>}
    arg=$(csharp -r:"$bin/BELMEVELReportingServices.exe" -e "print(new SRS_Reporting_Services_Server.Encryption.BELMEVELEncryption().EncryptXMLString(\"XSCHXWZY; $id; ADMIN\"));")
    # the Windows task that starts a schedule (the scheduler reads its Comment as the schedule's subject)
    csharp -r:"$bin/Scheduler.dll" -e "var s = new BELMEVELScheduler.ScheduledTasks(); if (s.OpenTask(\"$id\") == null) { var t = s.CreateTask(\"$id\"); t.ApplicationName = \"BELMEVELReportingServices.exe\"; t.Parameters = \"$arg\"; t.WorkingDirectory = \"$bin\"; t.Comment = \"Schedule $id\"; t.Save(); }"
    ;;
  run|menu|design)
    arg=$(mktemp --suffix=.xml)
    sed "s#@SERVICE@#$service#" "$here/Start/$action.xml" > "$arg"
    ;;
  *) echo "unknown action $action" >&2; exit 2 ;;
esac
cd "$bin"
exec $run mono BELMEVELReportingServices.exe "$arg"
