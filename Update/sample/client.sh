#!/bin/sh
# The sample's client: the updater starts it when it ends, with ReInstall after an ApkInstall entry.
echo "client restarted $*"
