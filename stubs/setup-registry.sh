#!/usr/bin/env bash
# Stand-in for the Windows registry that the help configuration utility reads. It writes Mono's
# file-based registry into STATE_DIR/registry (point MONO_REGISTRY_PATH at it) with:
#   - two help-component subkeys whose default values name stubs/data/help1 and stubs/data/help2,
#   - a Help Library LocalStore, STATE_DIR/store, with the catalogs VS/100/en-US and de-DE,
#   - an AppRoot naming stubs/HelpLibrary, which holds the helpLibManager.exe stand-in.
# Usage: bash stubs/setup-registry.sh STATE_DIR
set -eu
state=${1:?usage: setup-registry.sh STATE_DIR}
mkdir -p "$state"
state=$(cd "$state" && pwd)
stubs=$(cd "$(dirname "$0")" && pwd)
reg="$state/registry/LocalMachine/software"

# Writes key folder $1 holding the one string value $3 named $2 (Mono keeps a key's values in
# <folder>/values.xml).
set_value() {
  mkdir -p "$1"
  printf '<values>\n<value name="%s"\ntype="string">%s</value>\n</values>\n' "$2" "$3" > "$1/values.xml"
}

help="$reg/wow6432node/national instruments/measurement studio/vs2010/dotnet/help"
set_value "$help/help1" "" "$stubs/data/help1"
set_value "$help/help2" "" "$stubs/data/help2"

mkdir -p "$state/store/catalogs/VS/100/en-US" "$state/store/catalogs/VS/100/de-DE"
set_value "$reg/microsoft/help/v1.0" LocalStore "$state/store"
set_value "$reg/wow6432node/microsoft/help/v1.0" AppRoot "$stubs/HelpLibrary"
