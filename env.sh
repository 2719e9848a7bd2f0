# What the program and the tests need around them, for start.sh and test.sh to source.
root=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
export MONO_IOMAP=all
# unixODBC finds the stand-in Firebird driver and the "FENNEREL Soft" data source here.
export ODBCSYSINI=$root/stubs/odbc ODBCINI=$root/stubs/odbc/odbc.ini
export LD_LIBRARY_PATH=$root/stubs/odbc${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}

# prepare DIR: builds the ODBC driver and gives the program in DIR its database template
# (made anew with "fresh") and, where missing, its fallback database DataBase.fdb.
prepare() {
    make -s -C "$root/stubs/odbc"
    # The fiscal printer stand-in; mono takes its line's modem lines from libptyline.so.
    make -s -C "$root/stubs/fiscal-device"
    export LD_PRELOAD=$root/stubs/fiscal-device/libptyline.so${LD_PRELOAD:+:$LD_PRELOAD}
    local template="$1/Blank Database/Client DB.FDB"
    if [ "$2" = fresh ] || [ ! -f "$template" ]; then
        mkdir -p "$1/Blank Database"
        rm -f "$template"
        "$root/db/create-db.sh" "$template" > /dev/null
    fi
    [ -f "$1/DataBase.fdb" ] || cp "$template" "$1/DataBase.fdb"
}
