#!/usr/bin/env bash
# Builds and starts the example, which reads its commands from standard input.
set -e
cd "$(dirname "$0")"
dotnet build example/Example.csproj -nologo -v q >&2
dotnet example/bin/Debug/net10.0/Example.dll
