#!/usr/bin/env bash
# Builds every project and runs the xunit tests under Mono; the last line reads "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb >/dev/null
fi
export MONO_IOMAP=all
dotnet build all.slnx -nologo -v q -clp:ErrorsOnly
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
results=$(mktemp -d)
export MONO_REGISTRY_PATH="$results/registry"
status=0
(cd out && xvfb-run -a mono "$runner" tests.dll -noshadow -xml "$results/results.xml") || status=$?
python3 - "$results/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find("assembly")
print(f"{a.get('passed')} passed, {a.get('failed')} failed" + (f", {a.get('skipped')} skipped" if a.get('skipped') != "0" else ""))
PY
exit $status
