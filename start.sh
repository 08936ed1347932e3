#!/bin/bash
# Builds the page and serves it at http://127.0.0.1:8080/Default.aspx until stopped.
cd "$(dirname "$0")" && dotnet build src -v q || exit 1
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:$PWD/src /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c nginx.conf &
trap 'kill $(jobs -p); exit' EXIT INT TERM
wait
