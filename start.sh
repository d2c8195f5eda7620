#!/usr/bin/env bash
# Builds the example and the score service stand-in, starts the service on 127.0.0.1:5080 in the
# background and the example against it through WWW_REDIRECT. The example reads its commands from
# standard input.
set -e
cd "$(dirname "$0")"
dotnet build example/Example.csproj -nologo -v q >&2
dotnet build stubs/ScoreServer/ScoreServer.csproj -nologo -v q >&2
dotnet stubs/ScoreServer/bin/Debug/net10.0/ScoreServer.dll 5080 </dev/null >/dev/null &
server=$!
trap 'kill $server' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/5080) 2>/dev/null; do sleep 0.2; done
WWW_REDIRECT=http://127.0.0.1:5080 dotnet example/bin/Debug/net10.0/Example.dll
