# What the program and the tests need around them, for start.sh and test.sh to source.
export MONO_IOMAP=all
