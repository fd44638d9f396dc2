#!/usr/bin/env bash
# Builds everything and runs every test under Mono. Needs an X display (run it inside xvfb-run).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build MelneRia.slnx -nologo -v q
# The installer runs ngen.exe from the runtime directory: put the stand-in there.
cp stubs/ngen/bin/Debug/ngen.exe /usr/lib/mono/4.5/ngen.exe
export MONO_IOMAP=all
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
# Mono keeps the current user's registry in $HOME/.mono/registry: the tests run in a home of their
# own, so the add-in's settings of the user who runs them stay as they are.
HOME=$(mktemp -d) mono "$runner" tests/*/bin/Debug/*.Tests.dll -parallel none -noshadow
