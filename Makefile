LIB = stubs/ole32/libole32.so
export LD_LIBRARY_PATH := $(CURDIR)/stubs/ole32

$(LIB): stubs/ole32/ole32.c
	cc -shared -fPIC -o $@ $<

test: $(LIB)
	xvfb-run -a dotnet test tests

example: $(LIB)
	dotnet build example
	mono example/bin/Debug/net48/Example.exe

.PHONY: test example
